/*
 * Looks up one computer account by SAM account name in each directory location in Lines, in turn,
 * and appends its identifiers, attributes, timestamps and group memberships to the shared
 * Transcript. Each location gets its own domain PrincipalContext. The first match fills the
 * transcript, sets LineCount and IsRunning from constants, and leaves the loop. A location with no
 * match starts the cached finish callback detached, and searching stops there if IsRunning is set.
 * Cancellation between locations returns -2, an unreachable server 1, any other exception 2, and a
 * normal end 0.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using System.DirectoryServices.AccountManagement;
using System.DirectoryServices;
using System.Security.Principal;

namespace App
{
    public sealed partial class MainForm : Form
    {
        private sealed partial class RunContext
        {
            public int CollectComputerDetails()
            {
                try
                {
                    // Locations are tried in order. Prefix is reused as scratch space for each
                    // value written, so afterwards it holds whichever value was set last.
                    foreach (var Place in Lines)
                    {
                        //end request to search
                        if (CancelToken.IsCancellationRequested)
                        {
                            try
                            {
                                // The check above has already seen the request, so this throw is
                                // caught at once and turned into -2, returning before another
                                // context is opened.
                                CancelToken.ThrowIfCancellationRequested();
                            }
                            catch (OperationCanceledException)
                            {
                                return -2;
                            }
                        }

                        // The context is disposed at the end of each iteration, including when a
                        // break leaves the loop. A location that cannot be reached raises
                        // PrincipalServerDownException, which ends the whole search with 1 rather
                        // than moving on to the next location.
                        using (PrincipalContext Host = new PrincipalContext(ContextType.Domain, Place))
                        {
                            // A null result means the account is not in this location, and control
                            // falls through to the callback step below.
                            ComputerPrincipal Computer = ComputerPrincipal.FindByIdentity(Host, IdentityType.SamAccountName, Target);

                            if (Computer != null)
                            {
                                // The underlying DirectoryEntry exposes raw attributes that
                                // ComputerPrincipal does not surface.
                                DirectoryEntry Usearch = (DirectoryEntry)Computer.GetUnderlyingObject();

                                //adding to string for statuses
                                Transcript.Append("Searching: " + Computer.DisplayName + Environment.NewLine + Environment.NewLine);

                                // Each attribute block checks Contains first, so an absent
                                // attribute is left out of the transcript instead of throwing.
                                if (Usearch.Properties.Contains("distinguishedName"))
                                {
                                    Prefix = Usearch.Properties["distinguishedName"].Value.ToString();
                                    Transcript.Append("DistinguishedName: " + Prefix + Environment.NewLine);
                                }
                                Transcript.Append("SID: " + Computer.Sid + Environment.NewLine);
                                Transcript.AppendLine();

                                if (Usearch.Properties.Contains(ResourceStrings.GetKey(424959)))
                                {
                                    // The attribute is read as raw bytes, and the Guid constructor
                                    // needs exactly 16 of them; any other length throws and ends
                                    // the search with 2.
                                    Guid ObjectGuid = new Guid((byte[])Usearch.Properties[ResourceStrings.GetKey(424959)][0]);
                                    Prefix = ObjectGuid.ToString().ToUpper();
                                    Transcript.Append(ResourceStrings.GetKey(424980) + Prefix + Environment.NewLine);
                                }
                                if (Usearch.Properties.Contains(ResourceStrings.GetKey(50777)))
                                {
                                    byte[] SidBytes = (byte[])Usearch.Properties[ResourceStrings.GetKey(50777)][0];
                                    // Converts the binary SID, starting at offset 0, to its string
                                    // form.
                                    SecurityIdentifier sSid = new SecurityIdentifier(SidBytes, 0);
                                    Prefix = sSid.ToString();
                                    Transcript.Append(ResourceStrings.GetKey(425031) + Prefix + Environment.NewLine);
                                }
                                Transcript.AppendLine();

                                if (Usearch.Properties.Contains(ResourceStrings.GetKey(425082)))
                                {
                                    Prefix = Usearch.Properties[ResourceStrings.GetKey(425082)].Value.ToString();
                                    Transcript.Append(ResourceStrings.GetKey(425113) + Prefix + Environment.NewLine);
                                }
                                if (Usearch.Properties.Contains(ResourceStrings.GetKey(425164)))
                                {
                                    Prefix = Usearch.Properties[ResourceStrings.GetKey(425164)].Value.ToString();
                                    Transcript.Append(ResourceStrings.GetKey(425217) + Prefix + Environment.NewLine);
                                }
                                if (Usearch.Properties.Contains(ResourceStrings.GetKey(425268)))
                                {
                                    Prefix = Usearch.Properties[ResourceStrings.GetKey(425268)].Value.ToString();
                                    Transcript.Append(ResourceStrings.GetKey(425313) + Prefix + Environment.NewLine);
                                }
                                Transcript.AppendLine();

                                // A null Description or Enabled concatenates as an empty string,
                                // so the label is still written.
                                Transcript.Append(ResourceStrings.GetKey(425364) + Computer.Description + Environment.NewLine);
                                Transcript.Append(ResourceStrings.GetKey(425415) + (object)Computer.Enabled + Environment.NewLine + Environment.NewLine);

                                if (Usearch.Properties.Contains(ResourceStrings.GetKey(421584)))
                                {
                                    // The value must already be a DateTime; otherwise the cast
                                    // throws and the method returns 2.
                                    DateTime Stamp = (DateTime)Usearch.Properties[ResourceStrings.GetKey(421584)].Value;
                                    // hh is a 12-hour field with no AM/PM marker, so 14:05:09
                                    // local time prints as 02:05:09.
                                    Prefix = Stamp.ToLocalTime().ToString("M/d/yyyy @ hh:mm:ss");
                                    Transcript.Append(ResourceStrings.GetKey(425466) + Prefix + Environment.NewLine);
                                }

                                //convert the last logon to readable string
                                if (Computer.LastLogon.HasValue)
                                {
                                    DateTime LastLogon = Computer.LastLogon.Value;
                                    Prefix = LastLogon.ToLocalTime().ToString("M/d/yyyy @ hh:mm:ss");
                                    Transcript.Append("Last Logon: " + Prefix + Environment.NewLine + Environment.NewLine);
                                }

                                //group searching
                                int GetCount = 0;
                                // GetCount only separates the first group, which gets its own
                                // label, from the rest. With no groups, nothing is written.
                                foreach (Principal x in Computer.GetGroups())
                                {
                                    GetCount = GetCount + 1;
                                    if (GetCount == 1)
                                    {
                                        Transcript.Append(ResourceStrings.GetKey(425620) + x.DisplayName + Environment.NewLine);
                                    }
                                    else
                                    {
                                        Transcript.Append(ResourceStrings.GetKey(425671) + x.DisplayName + Environment.NewLine);
                                    }
                                }

                                // These values come from constants rather than from the found
                                // account. The break then leaves the loop over Lines, so later
                                // locations are not queried.
                                LineCount = Constants.GetResourceId(108904);
                                IsRunning = Constants.GetResourceId(108908) != 0;
                                break;
                            }
                        }

                        // The delegate is created once and cached in finishedCallback, so every
                        // miss reuses the same instance.
                        if (finishedCallback == null)
                        {
                            finishedCallback = new Action(OnSearchFinished);
                        }
                        Completion.RunDetached(finishedCallback);
                        // Once IsRunning is set, no further locations are searched after this
                        // callback has been started.
                        if (IsRunning)
                        {
                            break;
                        }
                    }
                }
                catch (PrincipalServerDownException)
                {
                    return 1;
                }
                catch (Exception)
                {
                    //warn of error
                    return 2;
                }
                // Reached when every location has been tried or a break has left the loop.
                return 0;
            }
        }
    }
}
