using System.Data;
namespace App { internal sealed class DataColumnCast { internal static DataColumn CastToDataColumn(object value) { return (DataColumn)value; } } }
