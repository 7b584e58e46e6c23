using System.DirectoryServices;
namespace App { internal sealed class SelfHolder102 { internal static DirectoryEntry Invoke(string path) { return new DirectoryEntry(path); } } }
