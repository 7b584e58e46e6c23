using System.Windows.Forms;
namespace App { internal sealed class SplashInfo { internal static FormStartPosition Invoke() { return FormStartPosition.CenterScreen; } } }
