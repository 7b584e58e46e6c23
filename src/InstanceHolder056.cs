namespace App { internal sealed class InstanceHolder056 { internal static void Invoke(System.ComponentModel.Component component) { component.Dispose(); } } }
