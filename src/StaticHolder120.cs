using NetFwTypeLib;
namespace App { internal sealed class StaticHolder120 { internal static INetFwPolicy Invoke(INetFwMgr manager) { return manager.LocalPolicy; } } }
