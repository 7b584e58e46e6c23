using NetFwTypeLib;
namespace App { internal sealed class ExplorerSlot12 { internal static bool Invoke(INetFwPolicy2 policy, NET_FW_PROFILE_TYPE2_ profileType) { return policy.NotificationsDisabled[profileType]; } } }
