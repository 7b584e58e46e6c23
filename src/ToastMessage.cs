using System.Drawing;
namespace App { internal sealed class ToastMessage { internal static Color Call() { return Color.Brown; } } }
