using System.Windows.Forms;
namespace App { internal sealed class InstanceHolder087 { internal static void Invoke(TextBoxBase box) { box.ScrollToCaret(); } } }
