using NetFwTypeLib;
namespace App { internal sealed class InstanceHolder1142 { internal static INetFwServices Invoke(INetFwProfile profile) { return profile.Services; } } }
