using System.Collections.Generic;
namespace App { internal sealed class InstanceHolder02 { internal static List<string> Call() { return new List<string>(); } internal static List<string> Get() { return new List<string>(); } internal static List<string> InvokeStatic() { return new List<string>(); } } }
