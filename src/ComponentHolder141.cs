using System;
namespace App { internal sealed class ComponentHolder141 { internal static double Run(int value) { return Convert.ToDouble(value); } } }
