using System;
using System.Data;
namespace App { internal sealed class Holder48 { internal static DataColumn Invoke(DataColumnCollection columns, string name, Type type) { return columns.Add(name, type); } internal static DataColumn Call(DataColumnCollection columns, string name, Type type) { return columns.Add(name, type); } } }
