using Microsoft.CSharp.RuntimeBinder;
namespace App { internal sealed class ArgumentInfoArrayFactory { internal static CSharpArgumentInfo[] CreateArgumentInfoArray(int length) { return new CSharpArgumentInfo[length]; } } }
