using System;
namespace App { internal sealed class ComponentHolder081 { internal static double Invoke(double value) { return Math.Floor(value); } } }
