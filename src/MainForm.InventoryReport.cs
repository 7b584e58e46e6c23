using System;
using System.Drawing;
using System.Management;
using System.Text;
using System.Windows.Forms;

namespace App
{
    public sealed partial class MainForm : Form
    {
        private void RefreshReport()
        {
            // Label table indexed by a numeric property code: entry n describes code n. Order
            // matters, and entries 25 and 26 come from the same key, so two codes share a label.
            string[] strArray =
            {
                ResourceStrings.GetKey(62515), ResourceStrings.GetKey(62580), ResourceStrings.GetKey(62661), ResourceStrings.GetKey(62756),
                ResourceStrings.GetKey(62978), ResourceStrings.GetKey(63164), ResourceStrings.GetKey(63308), ResourceStrings.GetKey(63446),
                ResourceStrings.GetKey(63475), ResourceStrings.GetKey(63564), ResourceStrings.GetKey(63812), ResourceStrings.GetKey(63863),
                ResourceStrings.GetKey(63902), ResourceStrings.GetKey(64027), ResourceStrings.GetKey(64120), ResourceStrings.GetKey(64252),
                ResourceStrings.GetKey(64428), ResourceStrings.GetKey(64547), ResourceStrings.GetKey(64650), ResourceStrings.GetKey(64727),
                ResourceStrings.GetKey(64794), ResourceStrings.GetKey(64853), ResourceStrings.GetKey(65145), ResourceStrings.GetKey(65194),
                ResourceStrings.GetKey(65418), ResourceStrings.GetKey(65612), ResourceStrings.GetKey(65612), ResourceStrings.GetKey(65693),
                ResourceStrings.GetKey(65794), ResourceStrings.GetKey(65887), ResourceStrings.GetKey(66085), ResourceStrings.GetKey(66259)
            };
            string text = "";
            StringBuilder stringBuilder = new StringBuilder();
            // Timing starts before the query, so the elapsed time shown in the status covers the
            // remote call and the formatting.
            ExecutionTimer.RestartTimer();
            // The input controls are disabled or enabled from resource flags for the duration of
            // the run, then set again only after success. After an exception they keep the
            // in-progress state.
            pageSizeBox.Enabled = Constants.GetResourceId(22596) != 0;
            loadButton.Enabled = Constants.GetResourceId(22600) != 0;
            statusLabel3.Text = "";
            SetStatusText(ResourceStrings.GetKey(66463), Color.Blue);
            try
            {
                ManagementObjectCollection managementObjectCollection = LicenseManager.QueryWmi(AppSettings.CurrentLabel, ResourceStrings.GetKey(870), ResourceStrings.GetKey(66554));
                // The count is read before the loop and is only used later in the timing message.
                int num = managementObjectCollection.Count;
                stringBuilder.Append(AppSettings.FormatLogLine(ResourceStrings.GetKey(66617)));
                foreach (ManagementObject managementObject in managementObjectCollection)
                {
                    stringBuilder.Append(string.Concat(string.Format(ResourceStrings.GetKey(66674), managementObject[ResourceStrings.GetKey(9518)]), Environment.NewLine, Environment.NewLine));
                    stringBuilder.Append(string.Concat(string.Format(ResourceStrings.GetKey(66733), managementObject[ResourceStrings.GetKey(10934)]), Environment.NewLine, Environment.NewLine));
                    // Cleared on every object so that an unmatched code never shows the previous
                    // object's label.
                    text = "";
                    int code = Convert.ToInt32(managementObject[ResourceStrings.GetKey(51917)]);
                    // Codes are decoded relative to a base from Constants: with a base of b, code
                    // b maps to case 0 and b+4 to case 4. Codes outside that range leave the label
                    // empty.
                    switch (code - Constants.GetResourceId(22604))
                    {
                        case 0:
                            text = ResourceStrings.GetKey(66788);
                            break;

                        case 1:
                            text = ResourceStrings.GetKey(66821);
                            break;

                        case 2:
                            text = ResourceStrings.GetKey(42462);
                            break;

                        case 3:
                            text = ResourceStrings.GetKey(9800);
                            break;

                        case 4:
                            text = ResourceStrings.GetKey(9793);
                            break;
                    }
                    stringBuilder.Append(string.Concat(string.Format(ResourceStrings.GetKey(66848), managementObject[ResourceStrings.GetKey(51917)], text), Environment.NewLine));
                    string str2 = ResourceStrings.GetKey(66919);
                    object arg = managementObject[ResourceStrings.GetKey(66990)];
                    string str3;
                    // Codes above the limit from Constants get an empty label instead of indexing
                    // past the table; the raw code is still printed beside it.
                    if (Convert.ToInt32(managementObject[ResourceStrings.GetKey(66990)]) > Constants.GetResourceId(22608))
                    {
                        str3 = "";
                    }
                    else
                    {
                        // The code value indexes the 32-entry label table directly, so this branch
                        // assumes it is not negative and not above the limit checked above; a
                        // limit of 31 or more would let an index past the table's end throw.
                        str3 = strArray[Convert.ToInt32(managementObject[ResourceStrings.GetKey(66990)])];
                    }
                    stringBuilder.Append(string.Concat(string.Format(str2, arg, str3), Environment.NewLine, Environment.NewLine));
                    stringBuilder.Append(string.Concat(string.Format(ResourceStrings.GetKey(67035), managementObject[ResourceStrings.GetKey(67090)]), Environment.NewLine));
                    stringBuilder.Append(string.Concat(string.Format(ResourceStrings.GetKey(67115), managementObject[ResourceStrings.GetKey(51991)]), Environment.NewLine));
                    stringBuilder.Append(string.Concat(AppSettings.DateStamp, Environment.NewLine));
                }
                CopyButton2.Enabled = Constants.GetResourceId(22612) != 0;
                CopyButton.Enabled = Constants.GetResourceId(22616) != 0;
                OutputBox.Enabled = Constants.GetResourceId(22620) != 0;
                OutputBox.BackColor = HighlightColor;
                OutputBox.ForeColor = Color.Black;
                // The text must be assigned before highlighting, because HighlightMatches works on
                // the box's current contents.
                OutputBox.Text = stringBuilder.ToString();
                LicenseManager.HighlightMatches(OutputBox, ResourceStrings.GetKey(67170), HeadingColor, Constants.GetResourceId(22624) != 0, Constants.GetResourceId(22628) != 0);
                LicenseManager.HighlightMatches(OutputBox, ResourceStrings.GetKey(67181), FocusColor, Constants.GetResourceId(22632) != 0, Constants.GetResourceId(22636) != 0);
                OutputBox.Enabled = Constants.GetResourceId(22640) != 0;
                OutputBox.Focus();
                statusLabel3.Text = ExecutionTimer.BuildTimingMessage(num);
                pageSizeBox.Enabled = Constants.GetResourceId(22644) != 0;
                loadButton.Enabled = Constants.GetResourceId(22648) != 0;
                SetStatusText(ResourceStrings.GetKey(29012), Color.Green);
            }
            catch (ManagementException exception)
            {
                // Management errors and all other errors are reported the same way. The status
                // text stays at its in-progress value.
                MessageBox.Show(exception.Message);
            }
            catch (Exception exception2)
            {
                MessageBox.Show(exception2.Message);
            }
        }
    }
}
