using System;
namespace App { internal sealed class DrawerPlinth { internal static Type Invoke(object value) { return value.GetType(); } } }
