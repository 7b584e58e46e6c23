using System;
namespace App { public sealed partial class MainForm { private sealed class StaticHolder073 { internal static TimeSpan Invoke(PasswordExpires expires, string username) { return expires.WhenExpires(username); } } } }
