using System.ComponentModel;
namespace App { internal sealed class EmptyCheck { internal static bool Invoke(RunWorkerCompletedEventArgs args) { return args.Cancelled; } internal static bool InvokeOn(RunWorkerCompletedEventArgs args) { return args.Cancelled; } } }
