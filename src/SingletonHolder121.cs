using System;
using System.Runtime.InteropServices;
namespace App { internal sealed class SingletonHolder121 { internal static string PointerToString(IntPtr pointer) { return Marshal.PtrToStringUni(pointer); } internal static string Invoke(IntPtr pointer) { return Marshal.PtrToStringUni(pointer); } } }
