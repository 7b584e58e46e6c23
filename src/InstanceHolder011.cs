using System;
namespace App { internal sealed class InstanceHolder011 { internal static Delegate Call(Delegate source, Delegate value) { return Delegate.Remove(source, value); } internal static Delegate Invoke(Delegate source, Delegate value) { return Delegate.Remove(source, value); } } }
