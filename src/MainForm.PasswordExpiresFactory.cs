namespace App { public sealed partial class MainForm { private sealed class PasswordExpiresFactory { internal static PasswordExpires Call() { return new PasswordExpires(); } } } }
