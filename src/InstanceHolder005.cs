using System;
namespace App { internal sealed class InstanceHolder005 { internal static bool Call(Type left, Type right) { return left == right; } internal static bool Invoke(Type left, Type right) { return left == right; } } }
