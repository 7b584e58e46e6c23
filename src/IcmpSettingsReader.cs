using NetFwTypeLib;
namespace App { internal sealed class IcmpSettingsReader { internal static INetFwIcmpSettings Invoke(INetFwProfile profile) { return profile.IcmpSettings; } } }
