using System.Drawing;
namespace App { internal sealed class IconBitmapHolder { internal static Bitmap Icon; } }
