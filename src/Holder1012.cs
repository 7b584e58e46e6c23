using System.Data;
namespace App { internal sealed class Holder1012 { internal static DataTable Create() { return new DataTable(); } internal static DataTable Invoke() { return new DataTable(); } internal static DataTable Call() { return new DataTable(); } internal static DataTable Get() { return new DataTable(); } } }
