using System.Drawing;
namespace App { internal sealed class DefaultIcons { internal static Icon Idle { get { return SystemIcons.Application; } } } }
