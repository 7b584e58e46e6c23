using System.IO;
namespace App { internal sealed class SelfHolder812 { internal static DirectoryInfo CallOn(string path) { return new DirectoryInfo(path); } } }
