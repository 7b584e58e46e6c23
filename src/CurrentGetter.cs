using System.Collections.Generic;
using System.DirectoryServices.AccountManagement;
namespace App { internal sealed class CurrentGetter { internal static UserPrincipal Call(IEnumerator<UserPrincipal> enumerator) { return enumerator.Current; } } }
