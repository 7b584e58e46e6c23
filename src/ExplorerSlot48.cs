using System.Management;
namespace App { internal sealed class ExplorerSlot48 { internal static EnumerationOptions Invoke() { return new EnumerationOptions(); } } }
