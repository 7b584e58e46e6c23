using NetFwTypeLib;
namespace App { internal sealed class RuleCounter { internal static int Invoke(INetFwRules rules) { return rules.Count; } } }
