using System;
namespace App { internal sealed class SineFunction { internal static double Invoke(double angle) { return Math.Sin(angle); } } }
