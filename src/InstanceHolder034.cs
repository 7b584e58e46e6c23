using System.Windows.Forms;
namespace App { internal sealed class InstanceHolder034 { internal static int InvokeMember(CheckedListBox list) { return list.CheckedItems.Count; } } }
