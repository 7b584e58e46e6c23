using System;
namespace App { internal sealed class DisposableCast { internal static IDisposable TryCastToIDisposable(object value) { return value as IDisposable; } } }
