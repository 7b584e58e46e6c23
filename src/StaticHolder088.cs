using System.Collections.Generic;
namespace App { internal sealed class StaticHolder088 { private static readonly Dictionary<string, string> cache = new Dictionary<string, string>(); internal static Dictionary<string, string> Get() { return cache; } } }
