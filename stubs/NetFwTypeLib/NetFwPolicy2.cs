// Stands in for the firewall policy object (HNetCfg.FwPolicy2, class NetFwPolicy2) of a computer whose
// firewall holds nothing: no rules, no excluded interfaces, each profile at the firewall's own
// defaults (on, inbound blocked, outbound allowed) and the local policy free to change.
using System.Collections;
using System.Collections.Generic;

namespace NetFwTypeLib
{
    /// <summary>One value per firewall profile, read as policy.Setting[profile].</summary>
    public sealed class PerProfile<T>
    {
        private readonly Dictionary<NET_FW_PROFILE_TYPE2_, T> values = new Dictionary<NET_FW_PROFILE_TYPE2_, T>();
        private readonly T initial;

        public PerProfile(T initial)
        {
            this.initial = initial;
        }

        public T this[NET_FW_PROFILE_TYPE2_ profileType]
        {
            get { T value; return values.TryGetValue(profileType, out value) ? value : initial; }
            set { values[profileType] = value; }
        }
    }

    public class NetFwPolicy2 : INetFwPolicy2
    {
        private readonly NetFwRules rules = new NetFwRules();
        private readonly INetFwServiceRestriction restriction = new ServiceRestrictions();
        private readonly PerProfile<bool> firewallEnabled = new PerProfile<bool>(true);
        private readonly PerProfile<object> excludedInterfaces = new PerProfile<object>(null);
        private readonly PerProfile<bool> blockAllInboundTraffic = new PerProfile<bool>(false);
        private readonly PerProfile<bool> notificationsDisabled = new PerProfile<bool>(false);
        private readonly PerProfile<bool> unicastResponsesDisabled = new PerProfile<bool>(false);
        private readonly PerProfile<NET_FW_ACTION_> defaultInboundAction = new PerProfile<NET_FW_ACTION_>(NET_FW_ACTION_.NET_FW_ACTION_BLOCK);
        private readonly PerProfile<NET_FW_ACTION_> defaultOutboundAction = new PerProfile<NET_FW_ACTION_>(NET_FW_ACTION_.NET_FW_ACTION_ALLOW);

        public PerProfile<bool> FirewallEnabled { get { return firewallEnabled; } }
        public PerProfile<object> ExcludedInterfaces { get { return excludedInterfaces; } }
        public PerProfile<bool> BlockAllInboundTraffic { get { return blockAllInboundTraffic; } }
        public PerProfile<bool> NotificationsDisabled { get { return notificationsDisabled; } }
        public PerProfile<bool> UnicastResponsesToMulticastBroadcastDisabled { get { return unicastResponsesDisabled; } }
        public INetFwRules Rules { get { return rules; } }
        public INetFwServiceRestriction ServiceRestriction { get { return restriction; } }
        public PerProfile<NET_FW_ACTION_> DefaultInboundAction { get { return defaultInboundAction; } }
        public PerProfile<NET_FW_ACTION_> DefaultOutboundAction { get { return defaultOutboundAction; } }
        public NET_FW_MODIFY_STATE_ LocalPolicyModifyState { get { return NET_FW_MODIFY_STATE_.NET_FW_MODIFY_STATE_OK; } }

        /// <summary>The service hardening rules: none.</summary>
        private sealed class ServiceRestrictions : INetFwServiceRestriction
        {
        }

        /// <summary>The policy's rules: none until the firewall holds some.</summary>
        private sealed class NetFwRules : INetFwRules
        {
            private readonly List<INetFwRule> items = new List<INetFwRule>();

            public int Count { get { return items.Count; } }

            public IEnumerator GetEnumerator()
            {
                return items.GetEnumerator();
            }
        }
    }
}
