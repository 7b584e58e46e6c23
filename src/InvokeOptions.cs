using System.Management;
namespace App { internal sealed class InvokeOptions { internal static InvokeMethodOptions Payload; internal static InvokeMethodOptions Default; } }
