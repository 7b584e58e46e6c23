using System.Windows.Forms;
namespace App { internal sealed class PanelFlagSetter { internal static void Invoke(Panel panel, bool value) { panel.AutoScroll = value; } } }
