using System.Threading;
namespace App { internal sealed class SelfHolder60 { internal static CancellationTokenSource Create() { return new CancellationTokenSource(); } internal static CancellationTokenSource Call() { return new CancellationTokenSource(); } internal static CancellationTokenSource Get() { return new CancellationTokenSource(); } } }
