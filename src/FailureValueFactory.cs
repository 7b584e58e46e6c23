using System.Drawing;
namespace App { internal sealed class FailureValueFactory { internal static Color Call() { return Color.LightCoral; } } }
