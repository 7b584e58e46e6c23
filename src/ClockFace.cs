using System.Windows.Forms;
namespace App { internal sealed class ClockFace { internal static void Invoke(DataGridViewColumn column, DataGridViewAutoSizeColumnMode mode) { column.AutoSizeMode = mode; } internal static void Call(DataGridViewColumn column, DataGridViewAutoSizeColumnMode mode) { column.AutoSizeMode = mode; } } }
