using System;
using System.Runtime.InteropServices;
namespace App { internal sealed class SelfHolder1162 { internal static IntPtr StringToPointer(string value) { return Marshal.StringToHGlobalUni(value); } } }
