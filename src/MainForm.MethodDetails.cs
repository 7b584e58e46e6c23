/*
 * Writes a formatted description of a WMI method to the output pane and fills two list views with
 * its input and output parameters. ShowMethodDetails clears the view, writes a header, then writes
 * text taken from two rows of qualifierList, followed by one section per parameter set. For each
 * parameter it collects selected qualifiers and writes a name-and-type line. It then gets an
 * italic detail line from ReadQualifiers and adds a ListViewItem tagged with the PropertyData.
 * Both lists are sorted and their columns resized only after every item is added, and a closing
 * line ends the output.
 */
using System;
using System.Collections.Concurrent;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using System.Management;
using System.DirectoryServices.AccountManagement;

namespace App
{
    public sealed partial class MainForm : Form
    {
        #region "Events"

        /// <summary>
        /// Items are only appended to senaryListView and septenaryListView here, so whatever
        /// ClearProcessView leaves in them stays next to the new rows. Indexing a missing
        /// qualifierList row or subitem throws ArgumentOutOfRangeException.
        /// </summary>
        private void ShowMethodDetails(MethodData method)
        {
            ClearProcessView();

            WriteOutput(String.Concat(ResourceStrings.GetKey(11046), method.Name, ResourceStrings.GetKey(85825), method.Origin, ResourceStrings.GetKey(85856)), FontStyle.Bold, false, false);

            // The row and column indices come from Constants.GetResourceId at run time. This
            // cell's text decides which of the two lines below is written.
            string qualifierText = qualifierList.Items[Constants.GetResourceId(28692)].SubItems[Constants.GetResourceId(28696)].Text;

            // A null or empty cell writes a fixed message instead of a prefixed line with nothing
            // after the prefix.
            if (String.IsNullOrEmpty(qualifierText))
            {
                WriteOutput(ResourceStrings.GetKey(85869), FontStyle.Bold, false, false);
            }
            else
            {
                WriteOutput(String.Concat(ResourceStrings.GetKey(11046), qualifierText), FontStyle.Bold, false, false);
            }

            WriteOutput(ResourceStrings.GetKey(85940), FontStyle.Bold, false, false);

            string staticText = qualifierList.Items[Constants.GetResourceId(28736)].SubItems[Constants.GetResourceId(28740)].Text;

            // The comparison ignores case under the invariant culture, so any casing of the
            // expected value selects the first message. Anything else, including an empty cell,
            // selects the second.
            WriteOutput(String.Equals(staticText, ResourceStrings.GetKey(74569), StringComparison.InvariantCultureIgnoreCase) ? ResourceStrings.GetKey(86267) : ResourceStrings.GetKey(85965), FontStyle.Bold, false, false);

            WriteOutput(ResourceStrings.GetKey(86573), FontStyle.Bold, false, false);

            // A null InParameters and one with no properties both write the same message. Only the
            // non-null branch can add list items, and with zero properties its loop adds none.
            if (method.InParameters != null)
            {
                if (method.InParameters.Properties.Count == 0)
                {
                    WriteOutput(ResourceStrings.GetKey(86610), FontStyle.Bold, false, false);
                }

                foreach (PropertyData property in method.InParameters.Properties)
                {
                    string text = string.Empty;
                    string description = string.Empty;
                    string typeName = string.Empty;

                    bool hasMarker = false;

                    // Each qualifier is tested against all four names, so one qualifier can set
                    // only the field whose name it matches. If a name appears twice, the last
                    // matching value wins. Fields with no matching qualifier keep their empty
                    // string.
                    foreach (QualifierData qualifier in property.Qualifiers)
                    {
                        if (String.Equals(qualifier.Name, ResourceStrings.GetKey(11049), StringComparison.InvariantCultureIgnoreCase))
                        {
                            text = qualifier.Value.ToString();
                        }
                        if (String.Equals(qualifier.Name, ResourceStrings.GetKey(11080), StringComparison.InvariantCultureIgnoreCase))
                        {
                            typeName = qualifier.Value.ToString();
                        }
                        if (String.Equals(qualifier.Name, ResourceStrings.GetKey(10934), StringComparison.InvariantCultureIgnoreCase))
                        {
                            description = qualifier.Value.ToString();
                        }
                        if (String.Equals(qualifier.Name, ResourceStrings.GetKey(86685), StringComparison.InvariantCultureIgnoreCase))
                        {
                            hasMarker = true;
                        }
                    }

                    // The array suffix is appended to typeName itself, so both the output line and
                    // the type column of the list item show it.
                    if (property.IsArray)
                    {
                        typeName = String.Concat(typeName, ResourceStrings.GetKey(11141));
                    }

                    string sText = String.Concat(property.Name, ResourceStrings.GetKey(85122), typeName);

                    // The marker qualifier only prefixes the output line. No column of the list
                    // item reflects it.
                    if (hasMarker)
                    {
                        sText = String.Concat(ResourceStrings.GetKey(86702), sText);
                    }

                    WriteOutput(String.Concat(ResourceStrings.GetKey(11046), sText), FontStyle.Bold, false, false);

                    bool isEmpty = true;

                    string value = string.Empty;

                    // ReadQualifiers supplies the detail text. isEmpty is filled but not read
                    // here, so the value is written even when it is empty.
                    ReadQualifiers(property, out isEmpty, out value);

                    WriteOutput(value, FontStyle.Italic, false, false);

                    // Input items take Text and Name from the qualifier value held in text, which
                    // stays empty when the parameter lacks that qualifier. The property name goes
                    // into the first subitem, and Tag keeps the PropertyData so the parameter can
                    // be recovered from the item.
                    ListViewItem item = new ListViewItem();
                    item.Text = text;
                    item.Name = text;
                    item.ToolTipText = description;
                    item.Tag = property;

                    item.SubItems.Add(property.Name);
                    item.SubItems.Add(typeName);
                    item.SubItems.Add(description);

                    senaryListView.Items.Add(item);
                }
            }
            else
            {
                WriteOutput(ResourceStrings.GetKey(86610), FontStyle.Bold, false, false);
            }

            WriteOutput(ResourceStrings.GetKey(86725), FontStyle.Bold, false, false);

            if (method.OutParameters != null)
            {
                if (method.OutParameters.Properties.Count == 0)
                {
                    WriteOutput(ResourceStrings.GetKey(86764), FontStyle.Bold, false, false);
                }

                // This loop mirrors the input loop, except that it does not look for the qualifier
                // that fed the input item's Text.
                foreach (PropertyData property in method.OutParameters.Properties)
                {
                    string description = string.Empty;
                    string typeName = string.Empty;

                    bool hasMarker = false;

                    foreach (QualifierData qualifier in property.Qualifiers)
                    {
                        if (String.Equals(qualifier.Name, ResourceStrings.GetKey(11080), StringComparison.InvariantCultureIgnoreCase))
                        {
                            typeName = qualifier.Value.ToString();
                        }
                        if (String.Equals(qualifier.Name, ResourceStrings.GetKey(10934), StringComparison.InvariantCultureIgnoreCase))
                        {
                            description = qualifier.Value.ToString();
                        }
                        if (String.Equals(qualifier.Name, ResourceStrings.GetKey(86685), StringComparison.InvariantCultureIgnoreCase))
                        {
                            hasMarker = true;
                        }
                    }

                    if (property.IsArray)
                    {
                        typeName = String.Concat(typeName, ResourceStrings.GetKey(11141));
                    }

                    string sText = String.Concat(property.Name, ResourceStrings.GetKey(85122), typeName);

                    if (hasMarker)
                    {
                        sText = String.Concat(ResourceStrings.GetKey(86702), sText);
                    }

                    WriteOutput(String.Concat(ResourceStrings.GetKey(11046), sText), FontStyle.Bold, false, false);

                    bool isEmpty = true;

                    string value = string.Empty;

                    ReadQualifiers(property, out isEmpty, out value);

                    WriteOutput(value, FontStyle.Italic, false, false);

                    // Output items use the property name as Text, so they carry one subitem fewer
                    // than input items: type, then description.
                    ListViewItem item = new ListViewItem();
                    item.Text = property.Name;
                    item.Name = property.Name;
                    item.ToolTipText = description;
                    item.Tag = property;

                    item.SubItems.Add(typeName);
                    item.SubItems.Add(description);

                    septenaryListView.Items.Add(item);
                }
            }
            else
            {
                WriteOutput(ResourceStrings.GetKey(86764), FontStyle.Bold, false, false);
            }

            // Sorting runs once, after every insert. ListView orders by item Text, so input rows
            // sort by their qualifier text and output rows by parameter name, both descending.
            // Columns are resized after sorting, so the widths fit the final content.
            senaryListView.Sorting = SortOrder.Descending;
            senaryListView.Sort();
            ListViewExtensions.ResizeColumnsToContent(senaryListView);

            septenaryListView.Sorting = SortOrder.Descending;
            septenaryListView.Sort();
            ListViewExtensions.ResizeColumnsToContent(septenaryListView);

            WriteOutput(ResourceStrings.GetKey(85215), FontStyle.Bold, false, false);

            // The closing line repeats the method name and origin, framed by different resource
            // strings than the opening header.
            WriteOutput(String.Concat(ResourceStrings.GetKey(85274), method.Name, ResourceStrings.GetKey(86841), method.Origin, ResourceStrings.GetKey(86872)), FontStyle.Bold, false, false);
        }

        #endregion
    }

}
