using System;
namespace App { internal sealed class SingletonHolder142 { internal static Action Callback; } }
