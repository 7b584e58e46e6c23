using ActiveDs;
namespace App { internal sealed class LowPartGetter { internal static int Invoke(IADsLargeInteger value) { return value.LowPart; } internal static int Call(IADsLargeInteger value) { return value.LowPart; } } }
