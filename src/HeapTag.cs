using System.Windows.Forms;
namespace App { internal sealed class HeapTag { internal static void Invoke(bool value) { Application.SetCompatibleTextRenderingDefault(value); } } }
