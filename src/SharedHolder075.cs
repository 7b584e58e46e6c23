using System;
using System.Data;
namespace App { internal sealed class SharedHolder075 { internal static Type Call(DataColumn column) { return column.DataType; } } }
