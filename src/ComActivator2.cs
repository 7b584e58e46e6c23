using System;
namespace App { internal sealed class ComActivator2 { internal static void Invoke(Type type) { Activator.CreateInstance(type); } } }
