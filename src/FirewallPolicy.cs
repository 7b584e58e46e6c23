/*
 * Wraps the firewall policy COM object (INetFwPolicy2) for one selected profile and turns several
 * of its enum values into localized text. InitializePolicy must run first: it creates the object
 * from a ProgID read through ResourceStrings and records the selected profile. Every reader below
 * dereferences policy, so calling one before that throws NullReferenceException. Per-profile
 * settings are read by casting the stored selection to NET_FW_PROFILE_TYPE2_ and indexing the COM
 * property with it, while Rules, ServiceRestriction and the modify state are policy-wide. The
 * label methods return an empty string for values they do not map.
 */
using System;

namespace App
{
    public sealed partial class MainForm
    {
        public sealed class FirewallPolicy
        {
            /// <summary>
            /// Null until InitializePolicy creates the COM object.
            /// </summary>
            private NetFwTypeLib.INetFwPolicy2 policy;
            /// <summary>
            /// Defaults to 0, which matches no ProfileTypes member; it can also be set directly
            /// through profSEL.
            /// </summary>
            private ProfileTypes profileSelection;

            public FirewallPolicy()
            {
            }

            public ProfileTypes profSEL
            {
                get { return profileSelection; }
                set { profileSelection = value; }
            }

            /// <summary>
            /// If the ProgID does not resolve, policy stays null and the profile selection is left
            /// unchanged. If creating the instance throws, the exception is passed on to the caller.
            /// </summary>
            public void InitializePolicy(ProfileTypes profileSelector)
            {
                var Policy2Type = Type.GetTypeFromProgID(ResourceStrings.GetKey(42374));
                if (Policy2Type != null)
                {
                    try
                    {
                        policy = (NetFwTypeLib.INetFwPolicy2)Activator.CreateInstance(Policy2Type);
                        // The selection is stored only after the object is created, so a failed
                        // creation leaves the previous selection in place.
                        profSEL = profileSelector;
                    }
                    catch
                    {
                        // A policy that could not be created is reported with its cause, not by a
                        // null policy at the first setting read.
                        throw;
                    }
                }
            }

            public string GetActiveProfileLabel()
            {
                string profile = "";
                ProfileTypes gDr = profSEL;
                // Subtracting the base constant maps selections base through base+3 to cases 0 to
                // 3. Case 2 returns an empty string, and any other value falls to default, which
                // compares the raw selection with a second constant.
                switch ((int)gDr - Constants.GetResourceId(62332))
                {
                    case 0:
                        {
                            profile = ResourceStrings.GetKey(42913);
                            break;
                        }

                    case 1:
                        {
                            profile = ResourceStrings.GetKey(42926);
                            break;
                        }

                    case 3:
                        {
                            profile = ResourceStrings.GetKey(42970);
                            break;
                        }

                    case 2:
                        {
                            break;
                        }

                    default:
                        {
                            // Only an exact match with that constant gives a label; every other
                            // value returns the empty string.
                            if ((int)gDr == Constants.GetResourceId(62336))
                            {
                                profile = ResourceStrings.GetKey(42906);
                            }
                            break;
                        }
                }

                return profile;
            }

            public string ActionLabel(NetFwTypeLib.NET_FW_ACTION_ argaction)
            {
                string name = "";
                NetFwTypeLib.NET_FW_ACTION_ gDr = argaction;
                // ALLOW, BLOCK and MAX each map to a resource key, and MAX shares key 218844 with
                // the MAX cases in FirewallLabels; any other value returns an empty string.
                switch (gDr)
                {
                    case NetFwTypeLib.NET_FW_ACTION_.NET_FW_ACTION_ALLOW:
                        {
                            name = ResourceStrings.GetKey(43039);
                            break;
                        }

                    case NetFwTypeLib.NET_FW_ACTION_.NET_FW_ACTION_BLOCK:
                        {
                            name = ResourceStrings.GetKey(43050);
                            break;
                        }

                    case NetFwTypeLib.NET_FW_ACTION_.NET_FW_ACTION_MAX:
                        {
                            name = ResourceStrings.GetKey(218844);
                            break;
                        }

                    default:
                        {
                            break;
                        }
                }

                return name;
            }

            public bool FirewallEnabled
            {
                // ProfileTypes values 1, 2 and 4 match the domain, private and public members of
                // NET_FW_PROFILE_TYPE2_, and All matches its all-profiles value, so the cast
                // passes the selection through unchanged.
                get { return policy.FirewallEnabled[(NetFwTypeLib.NET_FW_PROFILE_TYPE2_)profileSelection]; }
            }

            public string InboundActionLabel
            {
                get { return ActionLabel(policy.DefaultInboundAction[(NetFwTypeLib.NET_FW_PROFILE_TYPE2_)profileSelection]); }
            }

            public bool NotificationsDisabled
            {
                get { return policy.NotificationsDisabled[(NetFwTypeLib.NET_FW_PROFILE_TYPE2_)profileSelection]; }
            }

            public string OutboundActionLabel
            {
                get { return ActionLabel(policy.DefaultOutboundAction[(NetFwTypeLib.NET_FW_PROFILE_TYPE2_)profileSelection]); }
            }

            public string[] ExcludedInterfaces
            {
                get
                {
                    // Going through dynamic resolves the conversion to string[] at run time, so a
                    // value that cannot convert throws a RuntimeBinderException here rather than
                    // failing at compile time.
                    return (dynamic)policy.ExcludedInterfaces[(NetFwTypeLib.NET_FW_PROFILE_TYPE2_)profileSelection];
                }
            }

            public string GetModifyStateLabel()
            {
                string profile = "";
                // The modify state is read from the whole policy, not from the selected profile.
                NetFwTypeLib.NET_FW_MODIFY_STATE_ current_state = policy.LocalPolicyModifyState;
                NetFwTypeLib.NET_FW_MODIFY_STATE_ cDr = current_state;
                switch (cDr)
                {
                    case NetFwTypeLib.NET_FW_MODIFY_STATE_.NET_FW_MODIFY_STATE_OK:
                        {
                            profile = ResourceStrings.GetKey(213716);
                            break;
                        }

                    case NetFwTypeLib.NET_FW_MODIFY_STATE_.NET_FW_MODIFY_STATE_GP_OVERRIDE:
                        {
                            profile = ResourceStrings.GetKey(214016);
                            break;
                        }

                    case NetFwTypeLib.NET_FW_MODIFY_STATE_.NET_FW_MODIFY_STATE_INBOUND_BLOCKED:
                        {
                            profile = ResourceStrings.GetKey(214316);
                            break;
                        }

                    default:
                        break;
                }

                return profile;
            }

            public bool AllInboundTrafficBlocked
            {
                get { return policy.BlockAllInboundTraffic[(NetFwTypeLib.NET_FW_PROFILE_TYPE2_)profileSelection]; }
            }

            public NetFwTypeLib.INetFwRules Rules
            {
                // Returns the live COM rules collection, so changes made through it act on the
                // policy itself.
                get { return policy.Rules; }
            }

            public NetFwTypeLib.INetFwServiceRestriction ServiceRestriction
            {
                get { return policy.ServiceRestriction; }
            }

            public bool UnicastResponsesDisabled
            {
                get { return policy.UnicastResponsesToMulticastBroadcastDisabled[(NetFwTypeLib.NET_FW_PROFILE_TYPE2_)profileSelection]; }
            }

            /// <summary>
            /// These values are cast straight to NET_FW_PROFILE_TYPE2_ by the per-profile readers,
            /// so they must keep matching that enum.
            /// </summary>
            public enum ProfileTypes
            {
                Domain = 1,
                Private = 2,
                Public2 = 4,
                All = 2147483647
            }
        }
    }

}
