using System;
namespace App { internal sealed class Holder1152 { internal static double Invoke(double value, double power) { return Math.Pow(value, power); } } }
