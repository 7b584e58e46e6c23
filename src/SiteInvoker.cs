using System;
using System.Runtime.CompilerServices;
namespace App { internal sealed class SiteInvoker { internal static void Invoke(Action<CallSite, object, object> target, CallSite site, object receiver, object argument) { target(site, receiver, argument); } } }
