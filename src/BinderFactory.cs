using System;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using Microsoft.CSharp.RuntimeBinder;
namespace App { internal sealed class BinderFactory { internal static CallSiteBinder Call(CSharpBinderFlags flags, string name, IEnumerable<Type> typeArguments, Type context, IEnumerable<CSharpArgumentInfo> argumentInfo) { return Binder.InvokeMember(flags, name, typeArguments, context, argumentInfo); } } }
