using System;
namespace App { internal sealed class InputSpool { internal static void Invoke(int exitCode) { Environment.Exit(exitCode); } } }
