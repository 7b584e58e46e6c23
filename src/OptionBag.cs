using System;
namespace App { internal sealed class OptionBag { internal static void Invoke(Type type) { GC.KeepAlive(type); } } }
