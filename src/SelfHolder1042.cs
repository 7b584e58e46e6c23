using System.Drawing;
namespace App { internal sealed class SelfHolder1042 { internal static Color Call() { return SystemColors.Window; } internal static Color Invoke() { return SystemColors.Window; } internal static Color Get() { return SystemColors.Window; } } }
