using System.Threading.Tasks;
namespace App { internal sealed class TaskStatus2 { internal static int Invoke(Task task) { return (int)task.Status; } } }
