using System;
namespace App { internal sealed class ValueHolder111 { internal static readonly EventArgs Value = EventArgs.Empty; } }
