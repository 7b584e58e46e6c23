using System.Windows.Forms;
namespace App { internal sealed class TabDrawModeBinder { internal static void Apply(TabControl tabs, TabDrawMode value) { tabs.DrawMode = value; } } }
