using NetFwTypeLib;
namespace App { internal sealed class Holder56 { internal static int Invoke(INetFwAuthorizedApplications applications) { return applications.Count; } } }
