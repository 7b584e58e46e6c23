using System.Windows.Forms;
namespace App { internal sealed class SharedInstanceHolder087 { internal static DataGridViewCellEventArgs Call(int columnIndex, int rowIndex) { return new DataGridViewCellEventArgs(columnIndex, rowIndex); } internal static DataGridViewCellEventArgs Create(int columnIndex, int rowIndex) { return new DataGridViewCellEventArgs(columnIndex, rowIndex); } } }
