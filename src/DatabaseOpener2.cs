using WindowsInstaller;
namespace App { internal sealed class DatabaseOpener2 { internal static Database Call(Installer installer, string path, object openMode) { return installer.OpenDatabase(path, openMode); } internal static Database Invoke(Installer installer, string path, object openMode) { return installer.OpenDatabase(path, openMode); } } }
