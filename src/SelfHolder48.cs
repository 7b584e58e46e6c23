using System.Windows.Forms;
namespace App { internal sealed class SelfHolder48 { internal static bool Invoke(RadioButton radio) { return radio.Checked; } } }
