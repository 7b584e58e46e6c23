using System.Collections.Specialized;
namespace App { internal sealed class StringGetter { internal static int Invoke(StringCollection list, string value) { return list.Add(value); } } }
