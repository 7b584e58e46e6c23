using System;
namespace App { internal sealed class RadioTuner { internal static void Invoke(object value) { GC.SuppressFinalize(value); } } }
