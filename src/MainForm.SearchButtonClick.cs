/*
 * Shows the access rules of a registry key listed in the results grid when a cell is selected,
 * reading that key on the machine named by AppSettings.CurrentLabel. The hive comes from
 * domainComboBox and the subkey path from the first column of the selected row. Each rule's fields
 * are written into logBox, optionally highlighted with the search text, and then a five-second
 * timer is handed to a StatusClearer.
 */
using Microsoft.Win32;
using System;
using System.Drawing;
using System.IO;
using System.Runtime.Caching;
using System.Security.AccessControl;
using System.Security.Principal;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using System.Xml.Serialization;

namespace App {
    public sealed partial class MainForm : Form
    {
        private void SearchButtonClick(object sender, EventArgs e) {
            // Nothing happens unless a cell is selected and its text is exactly this prompt
            // string.
            if (resultsGrid.GetCellCount(DataGridViewElementStates.Selected) > 0) {
                int rowIndex = resultsGrid.SelectedCells[0].RowIndex;
                if (Convert.ToString(resultsGrid.SelectedCells[0].Value).Equals("please enter your credentials...")) {
                    StatusClearer clearer = new StatusClearer();
                    clearer.Owner = this;
                    // Starts as null. If the hive name matches none of the cases, it stays that
                    // way.
                    RegistryKey key = null;
                    string hiveName = Convert.ToString(domainComboBox.SelectedItem);
                    // The registry view is 64-bit when AppSettings.IsSilent is set and 32-bit
                    // otherwise.
                    RegistryView view = AppSettings.IsSilent ? RegistryView.Registry64 : RegistryView.Registry32;
                    string keyPath = Convert.ToString(resultsGrid[0, rowIndex].Value);
                    // Drops everything up to and including the first occurrence of the resource
                    // separator. If the separator is absent, IndexOf gives -1, so Substring(0)
                    // keeps the whole path.
                    keyPath = keyPath.Substring(keyPath.IndexOf(ResourceStrings.GetKey(2732)) + 1);
                    try {
                        switch (hiveName) {
                            case "HKEY_LOCAL_MACHINE":
                                // Each case opens the remote hive read-only. Connection or
                                // permission errors are caught below and end the handler.
                                key = RegistryKey.OpenRemoteBaseKey(RegistryHive.LocalMachine, AppSettings.CurrentLabel, view).OpenSubKey(keyPath, false);
                                break;
                            case "HKEY_CLASSES_ROOT":
                                key = RegistryKey.OpenRemoteBaseKey(RegistryHive.ClassesRoot, AppSettings.CurrentLabel, view).OpenSubKey(keyPath, false);
                                break;
                            case "HKEY_USERS":
                                key = RegistryKey.OpenRemoteBaseKey(RegistryHive.Users, AppSettings.CurrentLabel, view).OpenSubKey(keyPath, false);
                                break;
                            case "HKEY_CURRENT_USER":
                                key = RegistryKey.OpenRemoteBaseKey(RegistryHive.CurrentUser, AppSettings.CurrentLabel, view).OpenSubKey(keyPath, false);
                                break;
                            case "HKEY_CURRENT_CONFIG":
                                key = RegistryKey.OpenRemoteBaseKey(RegistryHive.CurrentConfig, AppSettings.CurrentLabel, view).OpenSubKey(keyPath, false);
                                break;
                        } }
                    catch (Exception ex) {
                        MessageBox.Show(Convert.ToString("Couldn't access remote registry.\n" + ex));
                        return;
                    }
                    // OpenSubKey returns null for a missing subkey, and key also stays null for an
                    // unmatched hive name. Both cases end here.
                    if (null == key) {
                        MessageBox.Show("Failed to open registry key at ");
                        return;
                    }
                    // Assigning rather than appending replaces earlier output, so the log restarts
                    // with a timestamp.
                    logBox.Text = Convert.ToString(DateTime.Now);
                    try {
                        RegistrySecurity security = key.GetAccessControl(AccessControlSections.Access);
                        logBox.Text = logBox.Text + Environment.NewLine + ResourceStrings.GetKey(72140) + Environment.NewLine;
                        logBox.Text = logBox.Text + ResourceStrings.GetKey(72175) + Environment.NewLine;
                        logBox.Text = logBox.Text + ResourceStrings.GetKey(72140) + Environment.NewLine + Environment.NewLine;
                        // Explicit and inherited rules are both included, with identities
                        // translated to NTAccount names.
                        foreach (RegistryAccessRule rule in (security.GetAccessRules(true, true, typeof(NTAccount)))) {
                            // Six formatted fields are written per rule, followed by the separator
                            // line.
                            logBox.Text = logBox.Text + string.Format(ResourceStrings.GetKey(72214), rule.IdentityReference) + Environment.NewLine;
                            logBox.Text = logBox.Text + string.Format(ResourceStrings.GetKey(72261), rule.AccessControlType) + Environment.NewLine;
                            logBox.Text = logBox.Text + string.Format(ResourceStrings.GetKey(72308), rule.RegistryRights) + Environment.NewLine;
                            logBox.Text = logBox.Text + string.Format(ResourceStrings.GetKey(72355), rule.IsInherited) + Environment.NewLine;
                            logBox.Text = logBox.Text + string.Format(ResourceStrings.GetKey(72402), rule.InheritanceFlags) + Environment.NewLine;
                            logBox.Text = logBox.Text + string.Format(ResourceStrings.GetKey(72449), rule.PropagationFlags) + Environment.NewLine + Environment.NewLine;
                            logBox.Text = logBox.Text + ResourceStrings.GetKey(72140) + Environment.NewLine + Environment.NewLine;
                        }
                        // Highlighting runs only when both the combo box text and the search text
                        // are non-empty. It covers the whole log text built above.
                        if (domainComboBox.Text != "") {
                            if (searchBox.Text != "") {
                                RegexOptions options = ignoreCaseCheckBox.Checked ? RegexOptions.IgnoreCase : RegexOptions.None;
                                HighlightMatches(logBox, searchBox.Text, Color.Yellow, logBox.BackColor, options);
                            }
                        }
                    }
                    catch (SystemException ex2) {
                        // A failure while reading the ACL shows the exception but still falls
                        // through to the timer setup below.
                        MessageBox.Show(Convert.ToString(ex2));
                    }
                    statusLabel2.Text = "";
                    // The 5000 ms timer is started and then handed to the clearer, whose
                    // OnTimerElapsed runs when it fires.
                    System.Timers.Timer timer = new System.Timers.Timer(5000);
                    timer.Enabled = true;
                    clearer.RefreshTimer = timer;
                    clearer.RefreshTimer.Elapsed += clearer.OnTimerElapsed;
                }
            }
        }
    }
}
