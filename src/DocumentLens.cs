using System.Windows.Forms;
namespace App { internal sealed class DocumentLens { internal static DataGridViewCellCollection Apply(DataGridViewRow row) { return row.Cells; } internal static DataGridViewCellCollection Invoke(DataGridViewRow row) { return row.Cells; } } }
