using System.Windows.Forms;
namespace App { internal sealed class FormatterHolder { internal static void Apply(TabControl tabs, DrawItemEventHandler handler) { tabs.DrawItem += handler; } } }
