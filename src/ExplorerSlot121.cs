using System.Text;
namespace App { internal sealed class ExplorerSlot121 { internal static StringBuilder Call() { return new StringBuilder(); } internal static StringBuilder Invoke() { return new StringBuilder(); } internal static StringBuilder Get() { return new StringBuilder(); } internal static StringBuilder InvokeStatic() { return new StringBuilder(); } } }
