using WindowsInstaller;
namespace App { internal sealed class SelfHolder412 { internal static Record Call(View view) { return view.Fetch(); } internal static Record Invoke(View view) { return view.Fetch(); } } }
