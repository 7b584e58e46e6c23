using System;
using System.ComponentModel;
namespace App { internal sealed class SharedHolder014 { internal static Exception InvokeOn(RunWorkerCompletedEventArgs args) { return args.Error; } } }
