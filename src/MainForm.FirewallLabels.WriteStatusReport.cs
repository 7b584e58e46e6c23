/*
 * Builds a text status report for one Windows Firewall profile. Each formatted line is passed,
 * together with the shared reportLines member, to ListAdder.Invoke. The profile comes from
 * firewallManager, or stays FirewallProfileHolder.ActiveProfile, and is then read in a fixed
 * order: general state, an INetFwPolicy2 block only when profileKind is 0, remote administration,
 * ICMP options, globally opened ports, services with their own ports, and authorized applications.
 * Labels come from ResourceStrings.GetKey and numbers and characters from Constants.GetResourceId,
 * so the report's wording and layout are set there. Each collection is walked with a hand-driven
 * enumerator that is disposed in a finally block, and the order of the calls is the order of the
 * report.
 */
using System;
using System.Collections.Generic;
using Microsoft.Win32;

namespace App
{
    public sealed partial class MainForm : System.Windows.Forms.Form
    {
        public sealed partial class FirewallLabels
        {
            /// <summary>
            /// The method's only output goes through ListAdder.Invoke with reportLines. profileKind
            /// decides both where the profile comes from and whether the INetFwPolicy2 block runs.
            /// </summary>
            private void WriteStatusReport(NetFwTypeLib.INetFwMgr firewallManager, int profileKind)
            {
                // This is the default profile. When profileKind is neither 0 nor 1, the switch
                // below leaves it in place, so the report then describes
                // FirewallProfileHolder.ActiveProfile.
                NetFwTypeLib.INetFwProfile profile = FirewallProfileHolder.ActiveProfile;
                // stateText only changes inside the profileKind 0 block, and it is reused there
                // for two separate lines.
                string stateText = "";
                string profileLabel, separator;
                // Both cases first apply StaticHolder120 to firewallManager. Case 0 then asks
                // MeterDial for a profile whose type is a constant cast to NET_FW_PROFILE_TYPE_,
                // while case 1 takes the profile StaticHolder097 returns.
                switch (profileKind)
                {
                    case 0:
                        profile = MeterDial.Invoke(StaticHolder120.Invoke(firewallManager), (NetFwTypeLib.NET_FW_PROFILE_TYPE_)Constants.GetResourceId(62144));
                        break;
                    case 1:
                        profile = StaticHolder097.Invoke(StaticHolder120.Invoke(firewallManager));
                        break;
                }
                // profileLabel is only used to build the separator. The profile-type line further
                // down calls ProfileTypeLabel again for the value it shows.
                profileLabel = ProfileTypeLabel(profile);
                // The separator joins resource key 43560 with two character runs from
                // CharString.Apply. The first uses a constant character and constant count; the
                // second gets its count argument from StaticHolder043 applied to profileLabel.
                separator = ExplorerSlot15.Apply(ResourceStrings.GetKey(43560), CharString.Apply((char)Constants.GetResourceId(62148), Constants.GetResourceId(62152)), CharString.Apply((char)Constants.GetResourceId(62156), StaticHolder043.Invoke(profileLabel)));
                // The separator and key 11046 are combined, then formatted by SingletonHolder65
                // with an object array from ObjectArrayFactory. The same construction with a
                // different constant follows the profile line, so the profile type sits between
                // two lines built the same way.
                ListAdder.Invoke(reportLines, SingletonHolder65.Apply(StaticHolder123.Apply(separator, ResourceStrings.GetKey(11046)), ObjectArrayFactory.CreateObjectArray(Constants.GetResourceId(62160))));
                ListAdder.Invoke(reportLines, ExplorerSlot114.Apply(ResourceStrings.GetKey(213261), ProfileTypeLabel(profile)));
                ListAdder.Invoke(reportLines, SingletonHolder65.Apply(StaticHolder123.Apply(separator, ResourceStrings.GetKey(11046)), ObjectArrayFactory.CreateObjectArray(Constants.GetResourceId(62164))));
                // ProfileStateReader's value is boxed to object so ExplorerSlot114 receives it as
                // a format argument rather than as text.
                ListAdder.Invoke(reportLines, ExplorerSlot114.Apply(ResourceStrings.GetKey(213352), (object)ProfileStateReader.Invoke(profile)));
                // Only profileKind 0 reads INetFwPolicy2 settings. Kind 1 and the fallback profile
                // go straight to the option lines that every kind writes.
                if (profileKind == 0)
                {
                    // The policy object is obtained in three steps: AlertTrove resolves a Type
                    // from resource key 42374, ComActivator2 creates an object from it, and the
                    // result is cast to INetFwPolicy2.
                    Type policyType = AlertTrove.Apply(ResourceStrings.GetKey(42374));
                    NetFwTypeLib.INetFwPolicy2 policy = FirewallPolicyFactory.CastToFirewallPolicy2(ComActivator2.Apply(policyType));
                    // EdgeHolder's value for a constant profile type is turned into text by
                    // BlockPool, so it can be searched for the two state keys below.
                    string enabledText = BlockPool.Invoke((object)EdgeHolder.Invoke(policy, (NetFwTypeLib.NET_FW_PROFILE_TYPE2_)Constants.GetResourceId(62168)));
                    // stateText becomes key 43039 only when TextIndexFinder's result for that key,
                    // under a constant StringComparison, is above the constant threshold.
                    // Otherwise stateText is emptied.
                    stateText = TextIndexFinder.Invoke(enabledText, ResourceStrings.GetKey(43039), (StringComparison)Constants.GetResourceId(62172)) > Constants.GetResourceId(62176) ? ResourceStrings.GetKey(43039) : "";
                    // ExplorerSlot110 is given stateText and the empty string. When it returns
                    // true, key 43050 is tried the same way, so the written value is the first
                    // key, the second key, or empty.
                    if (ExplorerSlot110.Apply(stateText, ""))
                    {
                        stateText = TextIndexFinder.Invoke(enabledText, ResourceStrings.GetKey(43050), (StringComparison)Constants.GetResourceId(62180)) > Constants.GetResourceId(62184) ? ResourceStrings.GetKey(43050) : "";
                    }
                    ListAdder.Invoke(reportLines, ExplorerSlot114.Apply(ResourceStrings.GetKey(213443), stateText));
                    // ExplorerSlot12's value for another constant profile type is written
                    // directly, with no key matching.
                    ListAdder.Invoke(reportLines, ExplorerSlot114.Apply(ResourceStrings.GetKey(213534), (object)ExplorerSlot12.Invoke(policy, (NetFwTypeLib.NET_FW_PROFILE_TYPE2_)Constants.GetResourceId(62188))));
                    // The same two-key matching is applied to PolicyProfileReader's value.
                    // enabledText and stateText are overwritten here, which is why the previous
                    // state line had to be added first.
                    enabledText = BlockPool.Invoke((object)PolicyProfileReader.Invoke(policy, (NetFwTypeLib.NET_FW_PROFILE_TYPE2_)Constants.GetResourceId(62192)));
                    stateText = TextIndexFinder.Invoke(enabledText, ResourceStrings.GetKey(43039), (StringComparison)Constants.GetResourceId(62196)) > Constants.GetResourceId(62200) ? ResourceStrings.GetKey(43039) : "";
                    if (ExplorerSlot110.Apply(stateText, ""))
                    {
                        stateText = TextIndexFinder.Invoke(enabledText, ResourceStrings.GetKey(43050), (StringComparison)Constants.GetResourceId(62204)) > Constants.GetResourceId(62208) ? ResourceStrings.GetKey(43050) : "";
                    }
                    ListAdder.Invoke(reportLines, ExplorerSlot114.Apply(ResourceStrings.GetKey(213625), stateText));
                    // Only the OK, GP_OVERRIDE and INBOUND_BLOCKED members map to a key. Any other
                    // value leaves modifyStateText empty, but the line is still written, unlike
                    // the IP-version and scope switches below, which add nothing for an unmatched
                    // value.
                    NetFwTypeLib.NET_FW_MODIFY_STATE_ modifyState = VectorRack.Invoke(policy);
                    string modifyStateText = "";
                    switch (modifyState)
                    {
                        case NetFwTypeLib.NET_FW_MODIFY_STATE_.NET_FW_MODIFY_STATE_OK:
                            modifyStateText = ResourceStrings.GetKey(213716);
                            break;
                        case NetFwTypeLib.NET_FW_MODIFY_STATE_.NET_FW_MODIFY_STATE_GP_OVERRIDE:
                            modifyStateText = ResourceStrings.GetKey(214016);
                            break;
                        case NetFwTypeLib.NET_FW_MODIFY_STATE_.NET_FW_MODIFY_STATE_INBOUND_BLOCKED:
                            modifyStateText = ResourceStrings.GetKey(214316);
                            break;
                    }
                    ListAdder.Invoke(reportLines, ExplorerSlot114.Apply(ResourceStrings.GetKey(214506), modifyStateText));
                    // Holder32's value goes through ModifyStateConverter before it is boxed and
                    // formatted.
                    ListAdder.Invoke(reportLines, ExplorerSlot114.Apply(ResourceStrings.GetKey(214597), (object)ModifyStateConverter.Invoke(Holder32.Invoke(policy))));
                }
                // From here on, lines are written for every profileKind, using the profile chosen
                // at the start.
                ListAdder.Invoke(reportLines, ExplorerSlot114.Apply(ResourceStrings.GetKey(214688), (object)ProfileOptionReader.Invoke(profile)));
                ListAdder.Invoke(reportLines, ExplorerSlot114.Apply(ResourceStrings.GetKey(214779), (object)SingletonHolder112.Invoke(profile)));
                ListAdder.Invoke(reportLines, ExplorerSlot114.Apply(ResourceStrings.GetKey(214870), (object)StaticHolder014.Invoke(profile)));
                // RemoteAdminReader is called again on profile for each remote-administration line
                // instead of being kept in a local, so each of these lines reads from the profile
                // separately.
                ListAdder.Invoke(reportLines, ExplorerSlot114.Apply(ResourceStrings.GetKey(214961), (object)SessionVault.Invoke(RemoteAdminReader.Invoke(profile))));
                // Only V6, ANY and V4 produce a line, all under label key 215052. Any other value
                // leaves the IP-version line out of the report entirely.
                NetFwTypeLib.NET_FW_IP_VERSION_ ipVersion = SharedHolder005.Invoke(RemoteAdminReader.Invoke(profile));
                switch (ipVersion)
                {
                    case NetFwTypeLib.NET_FW_IP_VERSION_.NET_FW_IP_VERSION_V6:
                        ListAdder.Invoke(reportLines, ExplorerSlot114.Apply(ResourceStrings.GetKey(215052), ResourceStrings.GetKey(215143)));
                        break;
                    case NetFwTypeLib.NET_FW_IP_VERSION_.NET_FW_IP_VERSION_ANY:
                        ListAdder.Invoke(reportLines, ExplorerSlot114.Apply(ResourceStrings.GetKey(215052), ResourceStrings.GetKey(43088)));
                        break;
                    case NetFwTypeLib.NET_FW_IP_VERSION_.NET_FW_IP_VERSION_V4:
                        ListAdder.Invoke(reportLines, ExplorerSlot114.Apply(ResourceStrings.GetKey(215052), ResourceStrings.GetKey(215152)));
                        break;
                }
                // The scope line follows the same rule: ALL, CUSTOM and LOCAL_SUBNET each map to a
                // key under label 215159, and any other value writes nothing.
                NetFwTypeLib.NET_FW_SCOPE_ scope = ComponentHolder120.Invoke(RemoteAdminReader.Invoke(profile));
                switch (scope)
                {
                    case NetFwTypeLib.NET_FW_SCOPE_.NET_FW_SCOPE_ALL:
                        ListAdder.Invoke(reportLines, ExplorerSlot114.Apply(ResourceStrings.GetKey(215159), ResourceStrings.GetKey(215250)));
                        break;
                    case NetFwTypeLib.NET_FW_SCOPE_.NET_FW_SCOPE_CUSTOM:
                        ListAdder.Invoke(reportLines, ExplorerSlot114.Apply(ResourceStrings.GetKey(215159), ResourceStrings.GetKey(215273)));
                        break;
                    case NetFwTypeLib.NET_FW_SCOPE_.NET_FW_SCOPE_LOCAL_SUBNET:
                        ListAdder.Invoke(reportLines, ExplorerSlot114.Apply(ResourceStrings.GetKey(215159), ResourceStrings.GetKey(215308)));
                        break;
                }
                // The remote address text from RemoteAddressReader is passed as is, without the
                // enum mapping used for IP version and scope.
                ListAdder.Invoke(reportLines, ExplorerSlot114.Apply(ResourceStrings.GetKey(215377), RemoteAddressReader.Invoke(RemoteAdminReader.Invoke(profile))));
                // The ICMP block opens with three lines: a key-215468 line holding a constant
                // character run, a key-8490 title line, and a second run. The port, service and
                // application sections begin with the same key-215468 and key-8490 pattern.
                ListAdder.Invoke(reportLines, ExplorerSlot114.Apply(ResourceStrings.GetKey(215468), CharString.Apply((char)Constants.GetResourceId(62212), Constants.GetResourceId(62216))));
                ListAdder.Invoke(reportLines, ExplorerSlot114.Apply(ResourceStrings.GetKey(8490), ResourceStrings.GetKey(215479)));
                ListAdder.Invoke(reportLines, ExplorerSlot114.Apply(ResourceStrings.GetKey(8490), CharString.Apply((char)Constants.GetResourceId(62220), Constants.GetResourceId(62224))));
                // Each ICMP line calls IcmpSettingsReader on profile again and then reads a single
                // option through its own helper, boxing the result for ExplorerSlot114.
                ListAdder.Invoke(reportLines, ExplorerSlot114.Apply(ResourceStrings.GetKey(215506), (object)ReportSlip.Invoke(IcmpSettingsReader.Invoke(profile))));
                ListAdder.Invoke(reportLines, ExplorerSlot114.Apply(ResourceStrings.GetKey(215597), (object)IcmpOptionReader1.Invoke(IcmpSettingsReader.Invoke(profile))));
                ListAdder.Invoke(reportLines, ExplorerSlot114.Apply(ResourceStrings.GetKey(215688), (object)IcmpOptionReader2.Invoke(IcmpSettingsReader.Invoke(profile))));
                ListAdder.Invoke(reportLines, ExplorerSlot114.Apply(ResourceStrings.GetKey(215779), (object)ListRing.Invoke(IcmpSettingsReader.Invoke(profile))));
                ListAdder.Invoke(reportLines, ExplorerSlot114.Apply(ResourceStrings.GetKey(215870), (object)RangeGuide.Invoke(IcmpSettingsReader.Invoke(profile))));
                ListAdder.Invoke(reportLines, ExplorerSlot114.Apply(ResourceStrings.GetKey(215961), (object)InstanceHolder107.Invoke(IcmpSettingsReader.Invoke(profile))));
                ListAdder.Invoke(reportLines, ExplorerSlot114.Apply(ResourceStrings.GetKey(216052), (object)IcmpOptionReader3.Invoke(IcmpSettingsReader.Invoke(profile))));
                ListAdder.Invoke(reportLines, ExplorerSlot114.Apply(ResourceStrings.GetKey(216143), (object)IcmpOptionReader4.Invoke(IcmpSettingsReader.Invoke(profile))));
                ListAdder.Invoke(reportLines, ExplorerSlot114.Apply(ResourceStrings.GetKey(216234), (object)ComponentHolder010.Invoke(IcmpSettingsReader.Invoke(profile))));
                ListAdder.Invoke(reportLines, ExplorerSlot114.Apply(ResourceStrings.GetKey(216325), (object)CommandPrism.Invoke(IcmpSettingsReader.Invoke(profile))));
                ListAdder.Invoke(reportLines, ExplorerSlot114.Apply(ResourceStrings.GetKey(215468), CharString.Apply((char)Constants.GetResourceId(62228), Constants.GetResourceId(62232))));
                ListAdder.Invoke(reportLines, ExplorerSlot114.Apply(ResourceStrings.GetKey(8490), ResourceStrings.GetKey(216416)));
                ListAdder.Invoke(reportLines, ExplorerSlot114.Apply(ResourceStrings.GetKey(8490), CharString.Apply((char)Constants.GetResourceId(62236), Constants.GetResourceId(62240))));
                // Holder064's value for the profile's open-port collection is written before the
                // ports themselves. Service port lists reuse the same helper further down.
                ListAdder.Invoke(reportLines, ExplorerSlot114.Apply(ResourceStrings.GetKey(216449), (object)Holder064.Invoke(SingletonHolder18.Invoke(profile))));
                // The collection is enumerated by hand. The loop runs while TextEditor.Invoke on
                // the enumerator returns true, and Current2.Invoke supplies each element, which is
                // cast to INetFwOpenPort.
                System.Collections.IEnumerator portEnumerator = PortEnumeratorFactory.Invoke(SingletonHolder18.Invoke(profile));
                try
                {
                    while (TextEditor.Invoke(portEnumerator))
                    {
                        NetFwTypeLib.INetFwOpenPort openPort = FirewallPortCaster.CastToFirewallOpenPort(Current2.Invoke(portEnumerator));
                        // Each port produces a name line and then seven detail lines that share
                        // format key 216619. ProtocolLabel and IpVersionLabel supply text, while
                        // the other values are boxed.
                        ListAdder.Invoke(reportLines, ExplorerSlot114.Apply(ResourceStrings.GetKey(216544), PortNameReader.Invoke(openPort)));
                        ListAdder.Invoke(reportLines, ExplorerSlot15.Apply(ResourceStrings.GetKey(216619), ResourceStrings.GetKey(216642), (object)DataVault.Invoke(openPort)));
                        ListAdder.Invoke(reportLines, ExplorerSlot15.Apply(ResourceStrings.GetKey(216619), ResourceStrings.GetKey(216681), ProtocolLabel(openPort)));
                        ListAdder.Invoke(reportLines, ExplorerSlot15.Apply(ResourceStrings.GetKey(216619), ResourceStrings.GetKey(216720), IpVersionLabel(openPort)));
                        ListAdder.Invoke(reportLines, ExplorerSlot15.Apply(ResourceStrings.GetKey(216619), ResourceStrings.GetKey(216759), (object)TaskHolder.Invoke(openPort)));
                        ListAdder.Invoke(reportLines, ExplorerSlot15.Apply(ResourceStrings.GetKey(216619), ResourceStrings.GetKey(216798), (object)SharedInstanceHolder038.Invoke(openPort)));
                        ListAdder.Invoke(reportLines, ExplorerSlot15.Apply(ResourceStrings.GetKey(216619), ResourceStrings.GetKey(216837), SocketPort.Invoke(openPort)));
                        ListAdder.Invoke(reportLines, ExplorerSlot15.Apply(ResourceStrings.GetKey(216619), ResourceStrings.GetKey(216876), (object)PortOptionReader.Invoke(openPort)));
                    }
                }
                finally
                {
                    // Only a non-null result of the cast is passed to Holder143, so an enumerator
                    // that is not IDisposable is left alone. This finally block runs even if
                    // reading a port throws.
                    IDisposable portDisposable = DisposableCast.TryCastToIDisposable(portEnumerator);
                    if (portDisposable != null)
                    {
                        Holder143.Invoke(portDisposable);
                    }
                }
                // serviceIndex is increased by a constant step inside each service's title line
                // before it is formatted. The first service therefore shows the start value plus
                // one step, and numbering continues across all services.
                int serviceIndex = Constants.GetResourceId(62244);
                ListAdder.Invoke(reportLines, ExplorerSlot114.Apply(ResourceStrings.GetKey(215468), CharString.Apply((char)Constants.GetResourceId(62248), Constants.GetResourceId(62252))));
                // The services header combines two keys with Holder123's value for the profile's
                // service collection, which is the same collection enumerated below.
                ListAdder.Invoke(reportLines, ExplorerSlot15.Apply(ResourceStrings.GetKey(216915), ResourceStrings.GetKey(216976), (object)Holder123.Invoke(InstanceHolder1142.Invoke(profile))));
                ListAdder.Invoke(reportLines, ExplorerSlot114.Apply(ResourceStrings.GetKey(8490), CharString.Apply((char)Constants.GetResourceId(62256), Constants.GetResourceId(62260))));
                System.Collections.IEnumerator serviceEnumerator = ComponentHolder140.Invoke(InstanceHolder1142.Invoke(profile));
                try
                {
                    while (TextEditor.Invoke(serviceEnumerator))
                    {
                        NetFwTypeLib.INetFwService service = FirewallServiceCaster.CastToFirewallService(Current2.Invoke(serviceEnumerator));
                        // For each service, lines built by SingletonHolder65 from constant object
                        // arrays are placed before and after the numbered title line.
                        ListAdder.Invoke(reportLines, SingletonHolder65.Apply(ResourceStrings.GetKey(217017), ObjectArrayFactory.CreateObjectArray(Constants.GetResourceId(62264))));
                        ListAdder.Invoke(reportLines, ExplorerSlot15.Apply(ResourceStrings.GetKey(217058), (object)(serviceIndex = serviceIndex + Constants.GetResourceId(62268)), Holder80.Invoke(service)));
                        ListAdder.Invoke(reportLines, SingletonHolder65.Apply(ResourceStrings.GetKey(217151), ObjectArrayFactory.CreateObjectArray(Constants.GetResourceId(62272))));
                        ListAdder.Invoke(reportLines, ExplorerSlot114.Apply(ResourceStrings.GetKey(217190), (object)SingletonHolder128.Invoke(service)));
                        ListAdder.Invoke(reportLines, ExplorerSlot114.Apply(ResourceStrings.GetKey(217281), (object)ServiceOptionReader.Invoke(service)));
                        // ProcessMonitor supplies the service's IP version. The mapping uses the
                        // same three cases and value keys as the remote-administration section,
                        // but under label key 217372, and again writes nothing for an unmatched
                        // value.
                        NetFwTypeLib.NET_FW_IP_VERSION_ serviceIpVersion = ProcessMonitor.Invoke(service);
                        switch (serviceIpVersion)
                        {
                            case NetFwTypeLib.NET_FW_IP_VERSION_.NET_FW_IP_VERSION_V6:
                                ListAdder.Invoke(reportLines, ExplorerSlot114.Apply(ResourceStrings.GetKey(217372), ResourceStrings.GetKey(215143)));
                                break;
                            case NetFwTypeLib.NET_FW_IP_VERSION_.NET_FW_IP_VERSION_ANY:
                                ListAdder.Invoke(reportLines, ExplorerSlot114.Apply(ResourceStrings.GetKey(217372), ResourceStrings.GetKey(43088)));
                                break;
                            case NetFwTypeLib.NET_FW_IP_VERSION_.NET_FW_IP_VERSION_V4:
                                ListAdder.Invoke(reportLines, ExplorerSlot114.Apply(ResourceStrings.GetKey(217372), ResourceStrings.GetKey(215152)));
                                break;
                        }
                        // The service scope mapping reuses the remote-administration value keys
                        // under label 217463, and other values are likewise skipped.
                        NetFwTypeLib.NET_FW_SCOPE_ serviceScope = InstanceHolder67.Invoke(service);
                        switch (serviceScope)
                        {
                            case NetFwTypeLib.NET_FW_SCOPE_.NET_FW_SCOPE_ALL:
                                ListAdder.Invoke(reportLines, ExplorerSlot114.Apply(ResourceStrings.GetKey(217463), ResourceStrings.GetKey(215250)));
                                break;
                            case NetFwTypeLib.NET_FW_SCOPE_.NET_FW_SCOPE_CUSTOM:
                                ListAdder.Invoke(reportLines, ExplorerSlot114.Apply(ResourceStrings.GetKey(217463), ResourceStrings.GetKey(215273)));
                                break;
                            case NetFwTypeLib.NET_FW_SCOPE_.NET_FW_SCOPE_LOCAL_SUBNET:
                                ListAdder.Invoke(reportLines, ExplorerSlot114.Apply(ResourceStrings.GetKey(217463), ResourceStrings.GetKey(215308)));
                                break;
                        }
                        ListAdder.Invoke(reportLines, ExplorerSlot15.Apply(ResourceStrings.GetKey(216619), ResourceStrings.GetKey(217554), ServiceAddressReader.Invoke(service)));
                        ListAdder.Invoke(reportLines, ExplorerSlot15.Apply(ResourceStrings.GetKey(216619), ResourceStrings.GetKey(217637), (object)ServiceFlagReader.Invoke(service)));
                        // The service's own port collection from ServicePortsReader is counted
                        // with Holder064, the helper used for the global port list.
                        ListAdder.Invoke(reportLines, ExplorerSlot15.Apply(ResourceStrings.GetKey(217720), ResourceStrings.GetKey(217749), (object)Holder064.Invoke(ServicePortsReader.Invoke(service))));
                        // servicePortIndex is reset for every service, so port numbering restarts
                        // at each service while serviceIndex keeps counting.
                        int servicePortIndex = Constants.GetResourceId(62276);
                        // This is a nested hand-driven enumeration. Its finally block disposes the
                        // port enumerator for each service before the outer loop advances, and the
                        // outer finally still disposes the service enumerator if an inner step
                        // throws.
                        System.Collections.IEnumerator servicePortEnumerator = PortEnumeratorFactory.Invoke(ServicePortsReader.Invoke(service));
                        try
                        {
                            while (TextEditor.Invoke(servicePortEnumerator))
                            {
                                NetFwTypeLib.INetFwOpenPort servicePort = FirewallPortCaster.CastToFirewallOpenPort(Current2.Invoke(servicePortEnumerator));
                                ListAdder.Invoke(reportLines, SingletonHolder65.Apply(ResourceStrings.GetKey(217832), ObjectArrayFactory.CreateObjectArray(Constants.GetResourceId(62280))));
                                ListAdder.Invoke(reportLines, ExplorerSlot15.Apply(ResourceStrings.GetKey(217881), (object)(servicePortIndex = servicePortIndex + Constants.GetResourceId(62284)), PortNameReader.Invoke(servicePort)));
                                ListAdder.Invoke(reportLines, SingletonHolder65.Apply(ResourceStrings.GetKey(217976), ObjectArrayFactory.CreateObjectArray(Constants.GetResourceId(62288))));
                                // Service ports use different label keys from the global ports and
                                // leave out the TaskHolder and PortOptionReader lines.
                                ListAdder.Invoke(reportLines, ExplorerSlot15.Apply(ResourceStrings.GetKey(216619), ResourceStrings.GetKey(218023), (object)DataVault.Invoke(servicePort)));
                                ListAdder.Invoke(reportLines, ExplorerSlot15.Apply(ResourceStrings.GetKey(216619), ResourceStrings.GetKey(218106), ProtocolLabel(servicePort)));
                                ListAdder.Invoke(reportLines, ExplorerSlot15.Apply(ResourceStrings.GetKey(216619), ResourceStrings.GetKey(218189), IpVersionLabel(servicePort)));
                                ListAdder.Invoke(reportLines, ExplorerSlot15.Apply(ResourceStrings.GetKey(216619), ResourceStrings.GetKey(218272), (object)SharedInstanceHolder038.Invoke(servicePort)));
                                ListAdder.Invoke(reportLines, ExplorerSlot15.Apply(ResourceStrings.GetKey(216619), ResourceStrings.GetKey(218355), SocketPort.Invoke(servicePort)));
                            }
                        }
                        finally
                        {
                            IDisposable servicePortDisposable = DisposableCast.TryCastToIDisposable(servicePortEnumerator);
                            if (servicePortDisposable != null)
                            {
                                Holder143.Invoke(servicePortDisposable);
                            }
                        }
                    }
                }
                finally
                {
                    // This disposes the service enumerator under the same null-checked rule as the
                    // port enumerators.
                    IDisposable serviceDisposable = DisposableCast.TryCastToIDisposable(serviceEnumerator);
                    if (serviceDisposable != null)
                    {
                        Holder143.Invoke(serviceDisposable);
                    }
                }
                // applicationIndex is numbered like serviceIndex: it is increased by a constant
                // step inside each title line and runs across all applications.
                int applicationIndex = Constants.GetResourceId(62292);
                ListAdder.Invoke(reportLines, ExplorerSlot114.Apply(ResourceStrings.GetKey(215468), CharString.Apply((char)Constants.GetResourceId(62296), Constants.GetResourceId(62300))));
                // The application header takes Holder56's value for the collection from
                // ButtonHolder2. The same collection is enumerated below.
                ListAdder.Invoke(reportLines, ExplorerSlot15.Apply(ResourceStrings.GetKey(218438), ResourceStrings.GetKey(218493), (object)Holder56.Invoke(ButtonHolder2.Invoke(profile))));
                ListAdder.Invoke(reportLines, ExplorerSlot114.Apply(ResourceStrings.GetKey(8490), CharString.Apply((char)Constants.GetResourceId(62304), Constants.GetResourceId(62308))));
                System.Collections.IEnumerator applicationEnumerator = ApplicationEnumeratorFactory.Invoke(ButtonHolder2.Invoke(profile));
                try
                {
                    while (TextEditor.Invoke(applicationEnumerator))
                    {
                        // Each element is cast to INetFwAuthorizedApplication. Keys 218272 and
                        // 218355 are shared with the service-port lines, and key 218729 labels the
                        // EventBus value.
                        NetFwTypeLib.INetFwAuthorizedApplication application = AuthorizedApplicationCaster.CastToAuthorizedApplication(Current2.Invoke(applicationEnumerator));
                        ListAdder.Invoke(reportLines, SingletonHolder65.Apply(ResourceStrings.GetKey(218540), ObjectArrayFactory.CreateObjectArray(Constants.GetResourceId(62312))));
                        ListAdder.Invoke(reportLines, ExplorerSlot15.Apply(ResourceStrings.GetKey(218589), (object)(applicationIndex = applicationIndex + Constants.GetResourceId(62316)), Holder47.Invoke(application)));
                        ListAdder.Invoke(reportLines, SingletonHolder65.Apply(ResourceStrings.GetKey(218682), ObjectArrayFactory.CreateObjectArray(Constants.GetResourceId(62320))));
                        ListAdder.Invoke(reportLines, ExplorerSlot15.Apply(ResourceStrings.GetKey(216619), ResourceStrings.GetKey(218272), (object)InstanceHolder87.Invoke(application)));
                        ListAdder.Invoke(reportLines, ExplorerSlot15.Apply(ResourceStrings.GetKey(216619), ResourceStrings.GetKey(218355), MapperRule.Invoke(application)));
                        ListAdder.Invoke(reportLines, ExplorerSlot15.Apply(ResourceStrings.GetKey(216619), ResourceStrings.GetKey(218729), EventBus.Invoke(application)));
                    }
                }
                finally
                {
                    // Disposing the application enumerator is the method's last step; no further
                    // lines are added after this section.
                    IDisposable applicationDisposable = DisposableCast.TryCastToIDisposable(applicationEnumerator);
                    if (applicationDisposable != null)
                    {
                        Holder143.Invoke(applicationDisposable);
                    }
                }
            }
        }
    }
}
