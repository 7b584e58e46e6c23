using System;
using System.Windows.Forms;
using Microsoft.Win32;
using System.Diagnostics;
using System.DirectoryServices;
using System.DirectoryServices.AccountManagement;
using System.Security.Principal;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using System.Management;
using System.Collections.Concurrent;
using System.Runtime.Caching;
using System.DirectoryServices.ActiveDirectory;
using System.Security.AccessControl;
using System.ServiceProcess;
using System.Security.Cryptography;
using System.Management.Automation;
using System.Management.Automation.Runspaces;


namespace App
{
    public sealed partial class MainForm : System.Windows.Forms.Form
    {
        /// <summary>
        /// Only the first matching branch runs, so the order of these checks decides which tool
        /// handles a column that would satisfy more than one test.
        /// </summary>
        private void HandleOpenCellClick(object sender, System.EventArgs e)
        {
            // Each branch tests the clicked cell against a different resource key and then reads
            // its values from the row.
            if (SelfHolder692.Apply(InstanceHolder121.Apply(resultsGrid), ResourceStrings.GetKey(62399)))
            {
                string value = BlockPool.Apply(TextEncoder.Apply(CellAccessor.Apply(DocumentLens.Apply(InstanceHolder88.Apply(resultsGrid)), ResourceStrings.GetKey(62399))));
                string arguments = StaticHolder123.Invoke(ResourceStrings.GetKey(72812), value);

                Process process = SelfHolder752.Invoke(ResourceStrings.GetKey(72831), arguments);
            }
            else if (SelfHolder692.Apply(InstanceHolder121.Apply(resultsGrid), ResourceStrings.GetKey(6638)))
            {
                string location = BlockPool.Apply(TextEncoder.Apply(CellAccessor.Apply(DocumentLens.Apply(InstanceHolder88.Apply(resultsGrid)), ResourceStrings.GetKey(6638))));
                string itemName = BlockPool.Apply(TextEncoder.Apply(CellAccessor.Apply(DocumentLens.Apply(InstanceHolder88.Apply(resultsGrid)), ResourceStrings.GetKey(6621))));
                string commandLine = Aligner.Invoke(ResourceStrings.GetKey(74780), location, itemName);

                // Any exception from the checks or from starting a process is swallowed, so a
                // failed open leaves the grid unchanged and shows no message.
                try
                {
                    // Two spellings of the combined path are tried because the joined form with a
                    // separator and the plain concatenation can differ; if neither matches, the
                    // location itself is opened instead of the item.
                    if ((Holder133.Invoke(Aligner.Invoke(location, ResourceStrings.GetKey(2732), itemName))) || (Holder133.Invoke(StaticHolder123.Invoke(location, itemName))))
                    {
                        // Locations matching either of these two tests get the item appended
                        // without a separator; all other locations get the separator inserted
                        // between location and item.
                        if ((ExplorerSlot110.Invoke(location, ResourceStrings.GetKey(72505))) || (ExplorerSlot110.Invoke(location, ResourceStrings.GetKey(74801))))
                        {
                            Process dmm = SelfHolder752.Invoke(ResourceStrings.GetKey(72831), Aligner.Invoke(ResourceStrings.GetKey(74780), location, itemName));
                        }
                        else
                        {
                            Process ds = SelfHolder752.Invoke(ResourceStrings.GetKey(72831), SelfHolder422.Invoke(ResourceStrings.GetKey(74780), location, ResourceStrings.GetKey(2732), itemName));
                        }
                    }
                    else
                    {
                        Process dt = NavigationBar.Invoke(location);
                    }
                }
                catch (Exception)
                {
                }
            }
            else if (SelfHolder692.Apply(InstanceHolder121.Apply(resultsGrid), ResourceStrings.GetKey(60870)))
            {
                string value = BlockPool.Apply(TextEncoder.Apply(CellAccessor.Apply(DocumentLens.Apply(InstanceHolder88.Apply(resultsGrid)), ResourceStrings.GetKey(60980))));
                // When the check fails, a message box is shown in place of starting the tool; the
                // dialog result is not used.
                if (EmptyChecker.Invoke(value, ResourceStrings.GetKey(60998)))
                {
                    string arguments = StaticHolder123.Invoke(ResourceStrings.GetKey(72812), value);
                    Process process = SelfHolder752.Invoke(ResourceStrings.GetKey(72831), arguments);
                }
                else
                {
                    DialogResult result = MessageBoxer.Invoke(ResourceStrings.GetKey(72881));
                }
            }
            else if (SelfHolder692.Apply(InstanceHolder121.Apply(resultsGrid), ResourceStrings.GetKey(34056)))
            {
                string value = BlockPool.Apply(TextEncoder.Apply(CellAccessor.Apply(DocumentLens.Apply(InstanceHolder88.Apply(resultsGrid)), ResourceStrings.GetKey(34031))));
                if (EmptyChecker.Invoke(value, ResourceStrings.GetKey(34047)))
                {
                    string arguments = StaticHolder123.Invoke(ResourceStrings.GetKey(72812), value);
                    Process process = SelfHolder752.Invoke(ResourceStrings.GetKey(72831), arguments);
                }
                else
                {
                    DialogResult result = MessageBoxer.Invoke(ResourceStrings.GetKey(74808));
                }
            }
            else if (SelfHolder692.Apply(InstanceHolder121.Apply(resultsGrid), ResourceStrings.GetKey(33937)))
            {
                string value = BlockPool.Apply(TextEncoder.Apply(CellAccessor.Apply(DocumentLens.Apply(InstanceHolder88.Apply(resultsGrid)), ResourceStrings.GetKey(61804))));
                // The position found here is used, offset by a fixed amount, as the start index
                // for the change on the next line; if the search finds nothing, that start shifts
                // and the result changes accordingly.
                int position = Holder1162.Apply(value, ResourceStrings.GetKey(67601));
                // The value is rewritten before the emptiness check, so the check applies to the
                // edited text rather than to the raw cell content.
                value = StringReplacer.Apply(value, Constants.GetResourceId(26808), position + Constants.GetResourceId(26812));
                if (EmptyChecker.Invoke(value, ResourceStrings.GetKey(61052)))
                {
                    string arguments = StaticHolder123.Invoke(ResourceStrings.GetKey(72812), value);
                    Process process = SelfHolder752.Invoke(ResourceStrings.GetKey(72831), arguments);
                }
                else
                {
                    MessageBoxer.Invoke(ResourceStrings.GetKey(74921));
                }
            }
            else if (SelfHolder692.Apply(InstanceHolder121.Apply(resultsGrid), ResourceStrings.GetKey(68700)))
            {
                // This branch reads the same field as the previous one but passes it through
                // without the position-based edit.
                string value = BlockPool.Apply(TextEncoder.Apply(CellAccessor.Apply(DocumentLens.Apply(InstanceHolder88.Apply(resultsGrid)), ResourceStrings.GetKey(61804))));
                if (EmptyChecker.Invoke(value, ResourceStrings.GetKey(74733)))
                {
                    string arguments = StaticHolder123.Invoke(ResourceStrings.GetKey(72812), value);
                    Process process = SelfHolder752.Invoke(ResourceStrings.GetKey(72831), arguments);
                }
                else
                {
                    MessageBoxer.Invoke(ResourceStrings.GetKey(75006));
                }
            }
            else if (SelfHolder692.Apply(InstanceHolder121.Apply(resultsGrid), ResourceStrings.GetKey(67447)))
            {
                string value = BlockPool.Apply(TextEncoder.Apply(CellAccessor.Apply(DocumentLens.Apply(InstanceHolder88.Apply(resultsGrid)), ResourceStrings.GetKey(67470))));
                if (EmptyChecker.Invoke(value, ResourceStrings.GetKey(68761)))
                {
                    string arguments = StaticHolder123.Invoke(ResourceStrings.GetKey(72812), value);
                    Process process = SelfHolder752.Invoke(ResourceStrings.GetKey(72831), arguments);
                }
                else
                {
                    MessageBoxer.Invoke(ResourceStrings.GetKey(75089));
                }
            }
        }

        /// <summary>
        /// Opens the shell dialog for a file through ShellExecuteEx; the return value is true only
        /// when the shell call succeeded.
        /// </summary>
        public static bool ShellOpenFile(string fileName)
        {
            ShellExecuteInfo info = new ShellExecuteInfo();
            // cbSize has to hold the marshalled size of the structure, because the shell uses it
            // to recognise the layout; a wrong size makes the call fail.
            info.cbSize = MarshalHelper.Invoke((object)info);
            info.lpVerb = ResourceStrings.GetKey(75168);
            info.lpFile = fileName;
            info.nShow = Constants.GetResourceId(26816);
            // The mask flags decide which optional fields of the structure the shell reads and how
            // it behaves.
            info.fMask = (uint)Constants.GetResourceId(26820);
            return ShellExecuteEx(ref info);
        }
    }
}
