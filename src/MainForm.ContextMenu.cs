using System.Collections.Generic;
namespace App { public sealed partial class MainForm { private sealed class ContextMenu { internal static void Invoke(SortedDictionary<string, string> dictionary, string key, string value) { dictionary[key] = value; } } } }
