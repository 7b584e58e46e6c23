using System.Windows.Forms;
namespace App { internal sealed class ViewStand { internal static void Call(bool value) { Application.UseWaitCursor = value; } } }
