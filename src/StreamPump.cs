using System.Collections.Generic;
using WindowsInstaller;
namespace App { internal sealed class StreamPump { internal static int Invoke(List<Record> records) { return records.Count; } } }
