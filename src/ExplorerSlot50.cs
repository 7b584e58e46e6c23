using System;
namespace App { internal sealed class ExplorerSlot50 { internal static Environment.SpecialFolder Call() { return Environment.SpecialFolder.ApplicationData; } } }
