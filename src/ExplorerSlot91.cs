using System.ComponentModel;
namespace App { internal sealed class ExplorerSlot91 { internal static BackgroundWorker Invoke() { return new BackgroundWorker(); } } }
