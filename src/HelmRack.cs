using Microsoft.VisualBasic.ApplicationServices;
namespace App { internal sealed class HelmRack { internal static void Invoke(WindowsFormsApplicationBase application, string[] args) { application.Run(args); } } }
