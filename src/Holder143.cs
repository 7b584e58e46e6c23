using System;
namespace App { internal sealed class Holder143 { internal static void Invoke(IDisposable disposable) { disposable.Dispose(); } internal static void Call(IDisposable disposable) { disposable.Dispose(); } internal static void Dispose(IDisposable disposable) { disposable.Dispose(); } } }
