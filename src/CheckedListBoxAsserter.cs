using System.Windows.Forms;
namespace App { internal sealed class CheckedListBoxAsserter { internal static CheckedListBox AsCheckedListBox(object value) { return (CheckedListBox)value; } } }
