using NetFwTypeLib;
namespace App { internal sealed class SingletonHolder18 { internal static INetFwOpenPorts Invoke(INetFwProfile profile) { return profile.GloballyOpenPorts; } } }
