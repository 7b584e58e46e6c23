using NetFwTypeLib;
namespace App { internal sealed class ProfileOptionReader { internal static bool Invoke(INetFwProfile profile) { return profile.ExceptionsNotAllowed; } } }
