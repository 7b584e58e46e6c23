using System;
namespace App { internal sealed class ExplorerSlot82 { internal static bool Invoke(Type left, Type right) { return left != right; } } }
