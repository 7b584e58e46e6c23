using WindowsInstaller;
namespace App { internal sealed class ComponentHolder088 { internal static Record InstallRecord; } }
