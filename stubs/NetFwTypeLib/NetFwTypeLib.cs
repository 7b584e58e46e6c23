// Stands in for the Windows Firewall COM type library (NetFwTypeLib, FirewallAPI.dll): the enums and
// interfaces that the program uses, numbered as in the type library. Indexed COM properties such as
// FirewallEnabled[profile] are properties returning a PerProfile<T>, which takes the same index.
using System.Collections;

namespace NetFwTypeLib
{
    public enum NET_FW_ACTION_
    {
        NET_FW_ACTION_BLOCK = 0,
        NET_FW_ACTION_ALLOW = 1,
        NET_FW_ACTION_MAX = 2
    }

    public enum NET_FW_PROFILE_TYPE2_
    {
        NET_FW_PROFILE2_DOMAIN = 1,
        NET_FW_PROFILE2_PRIVATE = 2,
        NET_FW_PROFILE2_PUBLIC = 4,
        NET_FW_PROFILE2_ALL = 2147483647
    }

    public enum NET_FW_PROFILE_TYPE_
    {
        NET_FW_PROFILE_DOMAIN = 0,
        NET_FW_PROFILE_STANDARD = 1,
        NET_FW_PROFILE_CURRENT = 2,
        NET_FW_PROFILE_TYPE_MAX = 3
    }

    public enum NET_FW_MODIFY_STATE_
    {
        NET_FW_MODIFY_STATE_OK = 0,
        NET_FW_MODIFY_STATE_GP_OVERRIDE = 1,
        NET_FW_MODIFY_STATE_INBOUND_BLOCKED = 2
    }

    public enum NET_FW_IP_VERSION_
    {
        NET_FW_IP_VERSION_V4 = 0,
        NET_FW_IP_VERSION_V6 = 1,
        NET_FW_IP_VERSION_ANY = 2,
        NET_FW_IP_VERSION_MAX = 3
    }

    public enum NET_FW_SCOPE_
    {
        NET_FW_SCOPE_ALL = 0,
        NET_FW_SCOPE_LOCAL_SUBNET = 1,
        NET_FW_SCOPE_CUSTOM = 2,
        NET_FW_SCOPE_MAX = 3
    }

    public enum NET_FW_IP_PROTOCOL_
    {
        NET_FW_IP_PROTOCOL_TCP = 6,
        NET_FW_IP_PROTOCOL_UDP = 17,
        NET_FW_IP_PROTOCOL_ANY = 256
    }

    public enum NET_FW_RULE_DIRECTION_
    {
        NET_FW_RULE_DIR_IN = 1,
        NET_FW_RULE_DIR_OUT = 2,
        NET_FW_RULE_DIR_MAX = 3
    }

    public enum NET_FW_SERVICE_TYPE_
    {
        NET_FW_SERVICE_FILE_AND_PRINT = 0,
        NET_FW_SERVICE_UPNP = 1,
        NET_FW_SERVICE_REMOTE_DESKTOP = 2,
        NET_FW_SERVICE_NONE = 3,
        NET_FW_SERVICE_TYPE_MAX = 4
    }

    public interface INetFwPolicy2
    {
        PerProfile<bool> FirewallEnabled { get; }
        PerProfile<object> ExcludedInterfaces { get; }
        PerProfile<bool> BlockAllInboundTraffic { get; }
        PerProfile<bool> NotificationsDisabled { get; }
        PerProfile<bool> UnicastResponsesToMulticastBroadcastDisabled { get; }
        INetFwRules Rules { get; }
        INetFwServiceRestriction ServiceRestriction { get; }
        PerProfile<NET_FW_ACTION_> DefaultInboundAction { get; }
        PerProfile<NET_FW_ACTION_> DefaultOutboundAction { get; }
        NET_FW_MODIFY_STATE_ LocalPolicyModifyState { get; }
    }

    public interface INetFwRules : IEnumerable
    {
        int Count { get; }
    }

    public interface INetFwRule
    {
        string Name { get; }
        string Description { get; }
        string ApplicationName { get; }
        string serviceName { get; }
        int Protocol { get; }
        string LocalPorts { get; }
        string RemotePorts { get; }
        string LocalAddresses { get; }
        string RemoteAddresses { get; }
        NET_FW_RULE_DIRECTION_ Direction { get; }
        object Interfaces { get; }
        string InterfaceTypes { get; }
        bool Enabled { get; }
        string Grouping { get; }
        int Profiles { get; }
        bool EdgeTraversal { get; }
        NET_FW_ACTION_ Action { get; }
    }

    public interface INetFwRule2 : INetFwRule
    {
        int EdgeTraversalOptions { get; }
    }

    public interface INetFwServiceRestriction
    {
    }

    public interface INetFwMgr
    {
        INetFwPolicy LocalPolicy { get; }
    }

    public interface INetFwPolicy
    {
        INetFwProfile CurrentProfile { get; }
        INetFwProfile GetProfileByType(NET_FW_PROFILE_TYPE_ profileType);
    }

    public interface INetFwProfile
    {
        NET_FW_PROFILE_TYPE_ Type { get; }
        bool FirewallEnabled { get; }
        bool ExceptionsNotAllowed { get; }
        bool NotificationsDisabled { get; }
        bool UnicastResponsesToMulticastBroadcastDisabled { get; }
        INetFwRemoteAdminSettings RemoteAdminSettings { get; }
        INetFwIcmpSettings IcmpSettings { get; }
        INetFwOpenPorts GloballyOpenPorts { get; }
        INetFwServices Services { get; }
        INetFwAuthorizedApplications AuthorizedApplications { get; }
    }

    public interface INetFwRemoteAdminSettings
    {
        NET_FW_IP_VERSION_ IpVersion { get; }
        NET_FW_SCOPE_ Scope { get; }
        string RemoteAddresses { get; }
        bool Enabled { get; }
    }

    public interface INetFwIcmpSettings
    {
        bool AllowOutboundDestinationUnreachable { get; }
        bool AllowRedirect { get; }
        bool AllowInboundEchoRequest { get; }
        bool AllowOutboundTimeExceeded { get; }
        bool AllowOutboundParameterProblem { get; }
        bool AllowOutboundSourceQuench { get; }
        bool AllowInboundRouterRequest { get; }
        bool AllowInboundTimestampRequest { get; }
        bool AllowInboundMaskRequest { get; }
        bool AllowOutboundPacketTooBig { get; }
    }

    public interface INetFwOpenPort
    {
        string Name { get; }
        NET_FW_IP_VERSION_ IpVersion { get; }
        NET_FW_IP_PROTOCOL_ Protocol { get; }
        int Port { get; }
        NET_FW_SCOPE_ Scope { get; }
        string RemoteAddresses { get; }
        bool Enabled { get; }
        bool BuiltIn { get; }
    }

    public interface INetFwOpenPorts : IEnumerable
    {
        int Count { get; }
    }

    public interface INetFwService
    {
        string Name { get; }
        NET_FW_SERVICE_TYPE_ Type { get; }
        bool Customized { get; }
        NET_FW_IP_VERSION_ IpVersion { get; }
        NET_FW_SCOPE_ Scope { get; }
        string RemoteAddresses { get; }
        bool Enabled { get; }
        INetFwOpenPorts GloballyOpenPorts { get; }
    }

    public interface INetFwServices : IEnumerable
    {
        int Count { get; }
    }

    public interface INetFwAuthorizedApplication
    {
        string Name { get; }
        string ProcessImageFileName { get; }
        string RemoteAddresses { get; }
        bool Enabled { get; }
    }

    public interface INetFwAuthorizedApplications : IEnumerable
    {
        int Count { get; }
    }
}
