using System;
namespace App { internal sealed class CharCheck { internal static bool Call(char value) { return char.IsControl(value); } } }
