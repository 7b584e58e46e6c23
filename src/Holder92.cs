using System;
using System.Windows.Forms;
namespace App { internal sealed class Holder92 { internal static void Invoke(DataGridView grid, EventHandler handler) { grid.SelectionChanged += handler; } } }
