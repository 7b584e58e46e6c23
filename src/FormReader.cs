using System;
namespace App { internal sealed class FormReader { internal static Delegate Call(Delegate source, Delegate value) { return Delegate.Combine(source, value); } internal static Delegate Invoke(Delegate source, Delegate value) { return Delegate.Combine(source, value); } } }
