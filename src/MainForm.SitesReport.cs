/*
 * Builds a text report of the forest's Active Directory sites in the shared Output buffer.
 * BuildReport stores the site count in ResultCount and writes a heading. For each site it then
 * writes a framed name, sorted lists of the site's servers, subnets, bridgehead servers, adjacent
 * sites and domains, and finally its site links and options. Each list is collected into the
 * shared Lines list, sorted, printed and cleared, so Lines serves as scratch space while the
 * method runs. The method returns one of two resource-derived codes, depending on whether an
 * exception reached the outer handler.
 */
using System;
using System.Collections.Concurrent;
using System.IO.Compression;
using System.Linq;
using System.Net.NetworkInformation;
using System.Security.Principal;
using System.Security.Cryptography;
using System.Windows.Forms;
using System.Xml.XPath;
using System.Management;
using System.Diagnostics.CodeAnalysis;

using System.Management.Automation;
using System.Management.Automation.Runspaces;

using System.DirectoryServices;
using System.DirectoryServices.ActiveDirectory;
using System.DirectoryServices.AccountManagement;

using System.ServiceProcess;

namespace App {
    public sealed partial class MainForm : Form {
        private sealed partial class ForestContext {
            /// <summary>
            /// Returns the value Constants.GetResourceId gives for 109024 after every site is
            /// written, or the value for 109020 on failure; in the failure case Output keeps
            /// whatever text was appended before the exception.
            /// </summary>
            public int BuildReport() {
                try {
                    ReadOnlySiteCollection sites = Forest.Sites;
                    // ResultCount is set before any per-site work, so it holds the full site count
                    // even if the report stops partway through.
                    ResultCount = sites.Count;
                    Output.AppendFormat(ResourceStrings.GetKey(425722), Forest, ResultCount);
                    Output.AppendLine();
                    Output.AppendLine();
                    foreach (ActiveDirectorySite site in sites) {
                        Output.Append(Indent + Environment.NewLine);
                        Output.AppendFormat(ResourceStrings.GetKey(425819), site.Name + Environment.NewLine);
                        Output.Append(Indent + Environment.NewLine);
                        Output.AppendLine();
                        ReadOnlyDirectoryServerCollection servers = site.Servers;
                        // Lines is cleared before each collection is gathered so that names from
                        // the previous site or section do not mix into this list.
                        Lines.Clear();
                        foreach (DirectoryServer server in servers) {
                            Lines.Add($"{server}");
                        }
                        // Sorting the collected string forms orders the listing by the list's
                        // default comparison rather than by the order the collection enumerates
                        // in.
                        Lines.Sort();
                        // The flag is read once before the loop and re-read after each item from a
                        // different constant. This lets the first entry use format key 425908 and
                        // later entries use 425877, depending on what those two lookups return.
                        UseLongFormat = Constants.GetResourceId(108980) != 0;
                        foreach (var serverName in Lines) {
                            Output.AppendFormat(
                                ResourceStrings.GetKey(425860), UseLongFormat
                                ? ResourceStrings.GetKey(425908) : ResourceStrings.GetKey(425877), serverName + Environment.NewLine);
                            UseLongFormat = Constants.GetResourceId(108984) != 0;
                        }
                        Output.AppendLine();
                        Lines.Clear();
                        ActiveDirectorySubnetCollection subnets = site.Subnets;
                        foreach (ActiveDirectorySubnet subnet in subnets) {
                            Lines.Add($"{subnet}");
                        }
                        Lines.Sort();
                        // Same first-entry versus later-entry pattern as the server list, with its
                        // own pair of constants and its own label key.
                        UseLongFormat = Constants.GetResourceId(108988) != 0;
                        foreach (var subnetName in Lines) {
                            Output.AppendFormat(
                                ResourceStrings.GetKey(425860), UseLongFormat
                                ? ResourceStrings.GetKey(425939) : ResourceStrings.GetKey(425877), subnetName + Environment.NewLine);
                            UseLongFormat = Constants.GetResourceId(108992) != 0;
                        }
                        Output.AppendLine();
                        Lines.Clear();
                        // Any exception while reading or printing bridgehead servers is swallowed
                        // by the empty catch below. That section is skipped, and the site's
                        // remaining sections are still written instead of ending the whole report.
                        try {
                            ReadOnlyDirectoryServerCollection bridgeheads = site.BridgeheadServers;
                            foreach (DirectoryServer bridgehead in bridgeheads) {
                                Lines.Add($"{bridgehead}");
                            }
                            Lines.Sort();
                            UseLongFormat = Constants.GetResourceId(108996) != 0;
                            foreach (var bridgeheadName in Lines) {
                                Output.AppendFormat(
                                    ResourceStrings.GetKey(425860), UseLongFormat
                                    ? ResourceStrings.GetKey(425970) : ResourceStrings.GetKey(425877), bridgeheadName + Environment.NewLine);
                                UseLongFormat = Constants.GetResourceId(109000) != 0;
                            }
                            Output.AppendLine();
                            Lines.Clear();
                        }
                        catch {
                        }
                        // Adjacent sites follow the same gather, sort and print steps, with their
                        // own pair of constants.
                        ReadOnlySiteCollection adjacentSites = site.AdjacentSites;
                        foreach (ActiveDirectorySite adjacentSite in adjacentSites) {
                            Lines.Add($"{adjacentSite}");
                        }
                        Lines.Sort();
                        UseLongFormat = Constants.GetResourceId(109004) != 0;
                        foreach (var adjacentName in Lines) {
                            Output.AppendFormat(
                                ResourceStrings.GetKey(425860), UseLongFormat
                                ? ResourceStrings.GetKey(426001) : ResourceStrings.GetKey(425877), adjacentName + Environment.NewLine);
                            UseLongFormat = Constants.GetResourceId(109008) != 0;
                        }
                        Output.AppendLine();
                        Lines.Clear();
                        // Domains follow the same gather, sort and print steps, with their own
                        // pair of constants.
                        DomainCollection domains = site.Domains;
                        foreach (Domain domain in domains) {
                            Lines.Add($"{domain}");
                        }
                        Lines.Sort();
                        UseLongFormat = Constants.GetResourceId(109012) != 0;
                        foreach (var domainName in Lines) {
                            Output.AppendFormat(
                                ResourceStrings.GetKey(425860), UseLongFormat
                                ? ResourceStrings.GetKey(426032) : ResourceStrings.GetKey(425877), domainName + Environment.NewLine);
                            UseLongFormat = Constants.GetResourceId(109016) != 0;
                        }
                        Output.AppendLine();
                        // SiteLinks and Options are not enumerated; each is concatenated through
                        // its string form into a single formatted line.
                        Output.AppendFormat(ResourceStrings.GetKey(426063), site.SiteLinks + Environment.NewLine);
                        Output.AppendLine();
                        Output.AppendFormat(ResourceStrings.GetKey(426104), site.Options + Environment.NewLine);
                        Output.AppendLine();
                        // Title closes each site's block, separating it from the next site in
                        // Output.
                        Output.Append(Title + Environment.NewLine);
                        Output.AppendLine();
                    }
                }
                catch {
                    // An exception from the forest, or from any site section other than
                    // bridgeheads, ends the whole report here.
                    return Constants.GetResourceId(109020);
                }
                return Constants.GetResourceId(109024);
            }
        }
    }
}
