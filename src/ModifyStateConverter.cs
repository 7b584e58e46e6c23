using NetFwTypeLib;
namespace App { internal sealed class ModifyStateConverter { internal static int Invoke(NET_FW_MODIFY_STATE_ state) { return (int)state; } } }
