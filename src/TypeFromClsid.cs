using System;
namespace App { internal sealed class TypeFromClsid { internal static Type Call(Guid clsid) { return Type.GetTypeFromCLSID(clsid); } } }
