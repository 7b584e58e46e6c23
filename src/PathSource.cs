using System;
namespace App { internal sealed class PathSource { internal static string CallOn(Environment.SpecialFolder folder) { return Environment.GetFolderPath(folder); } } }
