using System.Data;
namespace App { internal sealed class DataRowCast { internal static DataRow CastToDataRow(object value) { return (DataRow)value; } } }
