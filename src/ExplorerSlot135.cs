using ActiveDs;
namespace App { internal sealed class ExplorerSlot135 { internal static int Invoke(IADsLargeInteger value) { return value.HighPart; } internal static int Call(IADsLargeInteger value) { return value.HighPart; } } }
