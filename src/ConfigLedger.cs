using System.Data;
namespace App { internal sealed class ConfigLedger { internal static void Invoke(DataRowCollection rows, DataRow row) { rows.Add(row); } internal static void Call(DataRowCollection rows, DataRow row) { rows.Add(row); } internal static void Add(DataRowCollection rows, DataRow row) { rows.Add(row); } } }
