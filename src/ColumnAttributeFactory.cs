using System;
namespace App { internal sealed class ColumnAttributeFactory { internal static Type Create(string typeName) { return Type.GetType(typeName); } internal static Type Call(string typeName) { return Type.GetType(typeName); } internal static Type Invoke(string typeName) { return Type.GetType(typeName); } internal static Type Get(string typeName) { return Type.GetType(typeName); } } }
