using WindowsInstaller;
namespace App { internal sealed class InstallerCast { internal static Installer CastToInstaller(object value) { return (Installer)value; } } }
