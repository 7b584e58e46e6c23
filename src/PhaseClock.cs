using System;
using System.DirectoryServices.ActiveDirectory;
namespace App { internal sealed class PhaseClock { internal static DateTime Invoke(DomainController controller) { return controller.CurrentTime; } } }
