using System.Threading.Tasks;
namespace App { internal sealed class HashRing { internal static int Invoke(Task task) { return (int)task.Status; } internal static int Call(Task task) { return (int)task.Status; } } }
