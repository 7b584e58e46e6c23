using NetFwTypeLib;
namespace App { internal sealed class SingletonHolder112 { internal static bool Invoke(INetFwProfile profile) { return profile.NotificationsDisabled; } } }
