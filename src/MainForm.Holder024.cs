using System;
namespace App { public sealed partial class MainForm { private sealed class Holder024 { internal static TimeSpan Invoke(PasswordExpires expires) { return expires.PasswordAge; } } } }
