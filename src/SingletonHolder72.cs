using System;
namespace App { internal sealed class SingletonHolder72 { internal static DateTime Call(long fileTime) { return DateTime.FromFileTimeUtc(fileTime); } internal static DateTime Invoke(long fileTime) { return DateTime.FromFileTimeUtc(fileTime); } } }
