namespace App { internal sealed class ObjectArrayFactory { internal static object[] CreateObjectArray(int length) { return new object[length]; } } }
