using System.Drawing;
namespace App { internal sealed class AuditFailureIconHolder { internal static Bitmap Invoke() { return SystemIcons.Warning.ToBitmap(); } } }
