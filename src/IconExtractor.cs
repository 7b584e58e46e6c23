/*
 * Finds the shell icon for a file extension through HKEY_CLASSES_ROOT and extracts it with
 * Shell32. The default value of the extension key names a class key. The DefaultIcon default value
 * of that key gives a "path,index" location. If that key is absent, the InprocServer32 default
 * value under the class's CLSID is used instead. ExtractIconEx then reads the location, and any
 * missing key or value returns null.
 */
using Microsoft.Win32;
using System;
using System.Drawing;
namespace App
{
public static class IconExtractor
{
[System.Runtime.InteropServices.DllImport ("Shell32.dll", EntryPoint = "ExtractIconEx")] public static extern int ExtractIconEx (string fileName, int iconIndex, IntPtr [] largeIcons, IntPtr [] smallIcons, uint iconCount);
[System.Runtime.InteropServices.DllImport ("User32.dll", EntryPoint = "DestroyIcon")] private static extern bool DestroyIcon (IntPtr iconHandle);
public enum IconSize
{
Large = (0),
Small = (1)
}
public static Icon GetFileIcon (string extension,int iconSize)
{
// Any iconSize other than 0 selects the small icon.
IconSize size = iconSize == 0 ? IconSize.Large : IconSize.Small;
RegistryKey key = Registry.ClassesRoot.OpenSubKey (extension);
if(key == null) { return null;} 
object progIdValue = key.GetValue ("");
if(progIdValue == null) { return null;} 
string progId = progIdValue.ToString();
RegistryKey classKey = Registry.ClassesRoot.OpenSubKey (progId);
if(classKey == null) { return null;} 
RegistryKey iconKey = classKey.OpenSubKey ("DefaultIcon");
if(iconKey == null)
{
RegistryKey clsidKey = classKey.OpenSubKey ("CLSID");
if(clsidKey == null)  { return null;} 
object clsidValue = clsidKey.GetValue ("");
if(clsidValue == null) { return null;} 
string serverKeyPath = string.Format("CLSID\\{0}\\InprocServer32", clsidValue.ToString());
iconKey = Registry.ClassesRoot.OpenSubKey (serverKeyPath);
if(iconKey == null) { return null;} 
}
object iconLocationValue = iconKey.GetValue ("");
if(iconLocationValue == null) { return null;} 
string iconLocation = iconLocationValue.ToString();
string[] parts;
int iconIndex;
IntPtr[] handles;
parts = iconLocation.Split (new char[] {','});
// For "shell32.dll,3" the split gives the path shell32.dll and the index 3, and with no comma the
// index is 0. A non-numeric index makes int.Parse throw.
iconIndex = parts.Length > 1 ? int.Parse (parts [1]) : 0;
handles = new IntPtr[1];
// Only one of the two arrays is passed, so a single icon of the chosen size is requested, and a
// result above zero means handles[0] was filled.
if(ExtractIconEx (parts [0], iconIndex, size == IconSize.Large ? handles : null, size == IconSize.Small ? handles : null, 1) > 0)
{
// The handle comes from ExtractIconEx; a copy is returned and the original handle is destroyed.
Icon icon = (Icon)Icon.FromHandle (handles [0]).Clone();
DestroyIcon (handles [0]);
return icon;
}
return null;
}
}
}
