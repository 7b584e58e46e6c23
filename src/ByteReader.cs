using WindowsInstaller;
namespace App { internal sealed class ByteReader { internal static Record Call(View view, MsiColumnInfo info) { return view.get_ColumnInfo(info); } } }
