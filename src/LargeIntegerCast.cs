using ActiveDs;
namespace App { internal sealed class LargeIntegerCast { internal static IADsLargeInteger CastToIADsLargeInteger(object value) { return (IADsLargeInteger)value; } } }
