using System.Windows.Forms;
using Microsoft.VisualBasic.ApplicationServices;
namespace App { internal sealed class InstanceHolder053 { internal static Form Invoke(WindowsFormsApplicationBase application) { return application.SplashScreen; } } }
