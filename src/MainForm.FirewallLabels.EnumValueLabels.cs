/*
 * Turns enum values from the older firewall COM interfaces (profile type, open-port protocol and
 * IP version, and service scope) into localized strings looked up through ResourceStrings.GetKey.
 * Each helper reads one enum property from the object it is given and switches on it. None of them
 * has a default branch, so an unmatched value returns string.Empty. Several keys are shared with
 * FirewallPolicy: 42913 with its first profile case, 42906 with its default branch, and 218844
 * with every MAX case, so changing one of those strings changes each of these labels.
 */
using System;

namespace App
{
    public sealed partial class MainForm : System.Windows.Forms.Form
    {
        public sealed partial class FirewallLabels
        {
            private string ProfileTypeLabel(NetFwTypeLib.INetFwProfile argprofile)
            {
                string profInterpret = string.Empty;
                // Reads Type from the profile object, so a null argprofile throws
                // NullReferenceException before any mapping.
                switch (argprofile.Type)
                {
                    case NetFwTypeLib.NET_FW_PROFILE_TYPE_.NET_FW_PROFILE_DOMAIN:
                        {
                            profInterpret = ResourceStrings.GetKey(42913);
                            break;
                        }

                    case NetFwTypeLib.NET_FW_PROFILE_TYPE_.NET_FW_PROFILE_STANDARD:
                        {
                            // STANDARD has its own key, separate from the keys FirewallPolicy uses
                            // for the newer profile values.
                            profInterpret = ResourceStrings.GetKey(218812);
                            break;
                        }

                    case NetFwTypeLib.NET_FW_PROFILE_TYPE_.NET_FW_PROFILE_CURRENT:
                        {
                            profInterpret = ResourceStrings.GetKey(218829);
                            break;
                        }

                    case NetFwTypeLib.NET_FW_PROFILE_TYPE_.NET_FW_PROFILE_TYPE_MAX:
                        {
                            profInterpret = ResourceStrings.GetKey(218844);
                            break;
                        }
                }

                return profInterpret;
            }

            private string ProtocolLabel(NetFwTypeLib.INetFwOpenPort argopenport)
            {
                string remotingstring = string.Empty;
                // Only TCP and UDP are mapped; any other protocol value returns an empty string.
                switch (argopenport.Protocol)
                {
                    case NetFwTypeLib.NET_FW_IP_PROTOCOL_.NET_FW_IP_PROTOCOL_TCP:
                        {
                            remotingstring = ResourceStrings.GetKey(43074);
                            break;
                        }

                    case NetFwTypeLib.NET_FW_IP_PROTOCOL_.NET_FW_IP_PROTOCOL_UDP:
                        {
                            remotingstring = ResourceStrings.GetKey(43081);
                            break;
                        }
                }
                return remotingstring;
            }

            private string IpVersionLabel(NetFwTypeLib.INetFwOpenPort argopenport)
            {
                string ipType = string.Empty;

                // The cases are listed out of enum order; each one is matched on its own value, so
                // the order has no effect.
                switch (argopenport.IpVersion)
                {
                    case NetFwTypeLib.NET_FW_IP_VERSION_.NET_FW_IP_VERSION_V4:
                        {
                            ipType = ResourceStrings.GetKey(733);
                            break;
                        }

                    case NetFwTypeLib.NET_FW_IP_VERSION_.NET_FW_IP_VERSION_MAX:
                        {
                            ipType = ResourceStrings.GetKey(218844);
                            break;
                        }

                    case NetFwTypeLib.NET_FW_IP_VERSION_.NET_FW_IP_VERSION_V6:
                        {
                            ipType = ResourceStrings.GetKey(218851);
                            break;
                        }

                    case NetFwTypeLib.NET_FW_IP_VERSION_.NET_FW_IP_VERSION_ANY:
                        {
                            ipType = ResourceStrings.GetKey(218860);
                            break;
                        }
                }
                return ipType;
            }

            private string ScopeLabel(NetFwTypeLib.INetFwService fwService)
            {
                string firewallName = string.Empty;

                // Reads Scope from the service object; scopes outside the four listed cases return
                // an empty string.
                switch (fwService.Scope)
                {
                    case NetFwTypeLib.NET_FW_SCOPE_.NET_FW_SCOPE_ALL:
                        {
                            firewallName = ResourceStrings.GetKey(42906);
                            break;
                        }

                    case NetFwTypeLib.NET_FW_SCOPE_.NET_FW_SCOPE_LOCAL_SUBNET:
                        {
                            firewallName = ResourceStrings.GetKey(218869);
                            break;
                        }

                    case NetFwTypeLib.NET_FW_SCOPE_.NET_FW_SCOPE_CUSTOM:
                        {
                            firewallName = ResourceStrings.GetKey(218882);
                            break;
                        }

                    case NetFwTypeLib.NET_FW_SCOPE_.NET_FW_SCOPE_MAX:
                        {
                            firewallName = ResourceStrings.GetKey(218844);
                            break;
                        }
                }
                return firewallName;
            }
        }
    }

}
