namespace App
{
    /// <summary>
    /// Reader for the program's hidden numbers. The table behind the keys is not part of these
    /// sources, so every key reads as zero of the type its callers expect.
    /// </summary>
    internal static class Constants
    {
        internal static int GetResourceId(int key) { return 0; }
        internal static double GetNumber(int key) { return 0d; }
        internal static int GetWaitTime(int key) { return 0; }
        internal static double GetDouble(int key) { return 0d; }
        internal static double GetDoubleValue(int key) { return 0d; }
        internal static double GetDivisor(int key) { return 0d; }
        internal static double GetValue(int key) { return 0d; }
        internal static float GetFloat(int key) { return 0f; }
        internal static float GetFloatValue(int key) { return 0f; }
        internal static float GetSingle(int key) { return 0f; }
    }
}
