namespace App { internal sealed class ReferencedTypeArrayFactory { internal static WmiObject[] CreateReferencedTypeArray(int length) { return new WmiObject[length]; } } }
