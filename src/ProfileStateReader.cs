using NetFwTypeLib;
namespace App { internal sealed class ProfileStateReader { internal static bool Invoke(INetFwProfile profile) { return profile.FirewallEnabled; } } }
