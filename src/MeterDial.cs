using NetFwTypeLib;
namespace App { internal sealed class MeterDial { internal static INetFwProfile Invoke(INetFwPolicy policy, NET_FW_PROFILE_TYPE_ profileType) { return policy.GetProfileByType(profileType); } } }
