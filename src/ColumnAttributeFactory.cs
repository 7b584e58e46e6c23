using System;
namespace App { internal sealed class ColumnAttributeFactory { internal static Type Create(string typeName) { return Type.GetType(typeName); } } }
