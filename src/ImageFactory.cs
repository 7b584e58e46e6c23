using System;
namespace App { internal sealed class ImageFactory { internal static TimeSpan Run(double minutes) { return TimeSpan.FromMinutes(minutes); } } }
