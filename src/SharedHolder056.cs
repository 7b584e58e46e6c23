using System;
using System.Runtime.CompilerServices;
namespace App { internal sealed class SharedHolder056 { internal static CallSite<Action<CallSite, object, object>> Call(CallSiteBinder binder) { return CallSite<Action<CallSite, object, object>>.Create(binder); } } }
