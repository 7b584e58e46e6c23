using NetFwTypeLib;
namespace App { internal sealed class PolicyProfileReader { internal static NET_FW_ACTION_ Invoke(INetFwPolicy2 policy, NET_FW_PROFILE_TYPE2_ profileType) { return policy.DefaultOutboundAction[profileType]; } } }
