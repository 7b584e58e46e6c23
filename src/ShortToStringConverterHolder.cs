using System;
namespace App { internal sealed class ShortToStringConverterHolder { internal static Func<ushort, string> Converter; } }
