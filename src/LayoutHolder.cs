using System.Windows.Forms;
namespace App { internal sealed class LayoutHolder { internal static void Invoke(TextBoxBase box) { box.ScrollToCaret(); } } }
