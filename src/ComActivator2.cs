using System;
namespace App { internal sealed class ComActivator2 { internal static object Invoke(Type type) { return Activator.CreateInstance(type); } internal static object Call(Type type) { return Activator.CreateInstance(type); } internal static object Apply(Type type) { return Activator.CreateInstance(type); } } }
