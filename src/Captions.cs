using System.Drawing;
namespace App { internal sealed class Captions { internal static Color Invoke() { return Color.Black; } internal static Color Run() { return Color.Black; } internal static Color Get() { return Color.Black; } internal static Color Call() { return Color.Black; } internal static Color Create() { return Color.Black; } } }
