namespace App { internal sealed class BooleanUnboxer { internal static bool UnboxBoolean(object value) { return (bool)value; } } }
