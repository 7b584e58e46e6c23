using System;
namespace App { internal sealed class SelfHolder69 { internal static double Invoke(double angle) { return Math.Cos(angle); } } }
