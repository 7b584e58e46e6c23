using System;
using System.Windows.Forms;
namespace App { internal sealed class SingletonHolder24 { internal static Func<DataGridViewRow, bool> RowFilter; } }
