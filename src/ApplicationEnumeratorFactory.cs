using System.Collections;
using NetFwTypeLib;
namespace App { internal sealed class ApplicationEnumeratorFactory { internal static IEnumerator Invoke(INetFwAuthorizedApplications applications) { return applications.GetEnumerator(); } } }
