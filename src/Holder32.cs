using NetFwTypeLib;
namespace App { internal sealed class Holder32 { internal static NET_FW_MODIFY_STATE_ Invoke(INetFwPolicy2 policy) { return policy.LocalPolicyModifyState; } } }
