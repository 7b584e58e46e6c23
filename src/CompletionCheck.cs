namespace App { internal sealed class CompletionCheck { internal static bool InvokeOn(WmiQueryObserver observer) { return observer.IsComplete; } } }
