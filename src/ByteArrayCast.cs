namespace App { internal sealed class ByteArrayCast { internal static byte[] AsByteArray(object value) { return value as byte[]; } } }
