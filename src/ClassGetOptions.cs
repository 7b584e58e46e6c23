using System.Management;
namespace App { internal sealed class ClassGetOptions { internal static ObjectGetOptions Default; } }
