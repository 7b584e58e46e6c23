using System;
using System.Drawing;
namespace App { internal sealed class BitmapTypeHandle { internal static RuntimeTypeHandle GetBitmapHandle() { return typeof(Bitmap).TypeHandle; } } }
