using System.Reflection;
using System.Windows.Forms;
using Microsoft.VisualBasic.ApplicationServices;
namespace App { internal sealed class MainFormSetter { internal static void Invoke(WindowsFormsApplicationBase application, Form form) { typeof(WindowsFormsApplicationBase).GetProperty("MainForm", BindingFlags.Instance | BindingFlags.NonPublic).SetValue(application, form); } } }
