using System.Runtime.InteropServices;
namespace App { internal sealed class MarshalHelper { internal static int Invoke(object structure) { return Marshal.SizeOf(structure); } } }
