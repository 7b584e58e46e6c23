using WindowsInstaller;
namespace App { internal sealed class ViewOpener { internal static View Call(Database database, string sql) { return database.OpenView(sql); } internal static View Invoke(Database database, string sql) { return database.OpenView(sql); } } }
