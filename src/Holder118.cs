using System.Data;
namespace App { internal sealed class Holder118 { internal static void Call(DataRow row, int columnIndex, object value) { row[columnIndex] = value; } } }
