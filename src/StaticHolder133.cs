using System.Threading.Tasks;
namespace App { internal sealed class StaticHolder133 { internal static TaskFactory Create() { return Task.Factory; } internal static TaskFactory Call() { return Task.Factory; } internal static TaskFactory Get() { return Task.Factory; } } }
