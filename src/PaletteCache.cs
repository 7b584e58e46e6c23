using System.Collections.Generic;
using System.DirectoryServices.AccountManagement;
namespace App { internal sealed class PaletteCache { internal static Principal Invoke(IEnumerator<Principal> enumerator) { return enumerator.Current; } internal static Principal GetCurrent(IEnumerator<Principal> enumerator) { return enumerator.Current; } } }
