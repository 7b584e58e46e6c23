using System.Drawing;
namespace App { internal sealed class SelfHolder392 { internal static Color Call() { return SystemColors.WindowText; } internal static Color Get() { return SystemColors.WindowText; } internal static Color Create() { return SystemColors.WindowText; } internal static Color Invoke() { return SystemColors.WindowText; } } }
