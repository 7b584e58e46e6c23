using System;
namespace App { internal sealed class ExplorerSlot40 { internal static bool Call(string value) { return Convert.ToBoolean(value); } } }
