namespace App { internal sealed class DoubleArrayFactory { internal static double[] CreateDoubleArray(int length) { return new double[length]; } } }
