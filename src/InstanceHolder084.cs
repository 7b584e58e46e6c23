using System.Windows.Forms;
namespace App { internal sealed class InstanceHolder084 { internal static Cursor DefaultCursor; } }
