namespace App { internal sealed class ThirdReferencedTypeCast { internal static ChangeEventHandler CastToThirdReferencedType(object value) { return (ChangeEventHandler)value; } } }
