using System.Collections.Generic;
namespace App { internal sealed class StaticHolder044 { internal static SortedDictionary<string, string> Create() { return new SortedDictionary<string, string>(); } } }
