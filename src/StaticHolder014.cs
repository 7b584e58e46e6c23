using NetFwTypeLib;
namespace App { internal sealed class StaticHolder014 { internal static bool Invoke(INetFwProfile profile) { return profile.UnicastResponsesToMulticastBroadcastDisabled; } } }
