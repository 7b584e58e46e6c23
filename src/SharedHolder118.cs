using System.Windows.Forms;
using Microsoft.VisualBasic.ApplicationServices;
namespace App { internal sealed class SharedHolder118 { internal static void Invoke(WindowsFormsApplicationBase application, Form splashScreen) { application.SplashScreen = splashScreen; } } }
