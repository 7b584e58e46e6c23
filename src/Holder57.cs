using Microsoft.CSharp.RuntimeBinder;
namespace App { internal sealed class Holder57 { internal static CSharpArgumentInfo Call(CSharpArgumentInfoFlags flags, string name) { return CSharpArgumentInfo.Create(flags, name); } } }
