using System;
namespace App { internal sealed class TypeRegistry { internal static Type Target; } }
