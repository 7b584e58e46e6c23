using System.Collections.Generic;
using System.Windows.Forms;
namespace App { internal sealed class SharedHolder026 { internal static List<ListViewItem> Get() { return new List<ListViewItem>(); } } }
