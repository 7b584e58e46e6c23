/*
 * Shows a selected class's details: its derivation chain, a value read from the selected
 * class-list row, class qualifiers, and one line plus one list row for each property. Text lines
 * go to the output through WriteOutput. Rows are added to propertyList between BeginUpdate and
 * EndUpdate, then sorted, sized and given a sort icon from classSort. FormatPropertyName builds
 * the "name : type" label for each property line, and ReadQualifiers supplies each row's system
 * flag and an extra output line.
 */
using System;
using System.Drawing;
using System.Linq;
using System.Management;
using System.Windows.Forms;

namespace App
{
    public sealed partial class MainForm : Form
    {
        /// <summary>
        /// Needs at least one selected item in classList with a second subitem, because
        /// SelectedItems[0].SubItems[1] is read without a check and would otherwise throw.
        /// </summary>
        private void OnClassSelected(CacheEntry2 classEntry)
        {
            this.InitializeColumns2();
            // Stops the list from repainting while rows are added; the matching EndUpdate comes
            // only after sorting and column resizing.
            this.propertyList.BeginUpdate();
            string text = string.Empty;
            if (classEntry.Class.Derivation != null)
            {
                // Each derivation name is appended with a trailing newline, so {"A","B"} becomes
                // "A\nB\n".
                foreach (string text2 in classEntry.Class.Derivation)
                {
                    text = text + text2 + "\n";
                }
            }

            // Text is empty only when Derivation is null or has no elements; one empty name still
            // leaves "\n".
            if (text != string.Empty)
            {
                // Removes the last newline, turning "A\nB\n" into "A\nB"; the non-empty check
                // above guarantees a character to remove.
                text = text.Substring(0, text.Length - 1);
                this.WriteOutput(
                    "Class" + classEntry.Name + "Qualifiers" + text,
                    FontStyle.Bold,
                    true,
                    true);
            }
            else
            {
                this.WriteOutput(
                    "Class" + classEntry.Name + "None",
                    FontStyle.Bold,
                    true,
                    true);
            }

            // A null or empty second column writes "None" instead of a class line.
            string text3 = this.classList.SelectedItems[0].SubItems[1].Text;
            if (string.IsNullOrEmpty(text3))
            {
                this.WriteOutput(
                    "None",
                    FontStyle.Bold,
                    true,
                    true);
            }
            else
            {
                this.WriteOutput(
                    "Class" + text3,
                    FontStyle.Bold,
                    true,
                    true);
            }

            this.WriteOutput(
                "Qualifiers",
                FontStyle.Bold,
                true,
                true);
            foreach (QualifierData qualifierData in classEntry.Class.Qualifiers)
            {
                // The derivation qualifier is written by name only, since the chain was already
                // written above; all other qualifiers are written as "Name : Value".
                if (qualifierData.Name.Equals("derivation", StringComparison.CurrentCultureIgnoreCase))
                {
                    this.WriteOutput(
                        qualifierData.Name,
                        FontStyle.Bold,
                        true,
                        true);
                }
                else
                {
                    this.WriteOutput(
                        string.Concat(qualifierData.Name, " : ", qualifierData.Value),
                        FontStyle.Bold,
                        true,
                        true);
                }
            }

            this.WriteOutput(
                "Properties",
                FontStyle.Bold,
                true,
                true);
            // With no properties, "None" is written and no rows are added, but sorting and
            // resizing still run on the empty list.
            if (classEntry.Class.Properties.Count > 0)
            {
                foreach (PropertyData propertyData in classEntry.Class.Properties)
                {
                    string text4 = propertyData.Name;
                    string text5 = string.Empty;
                    // Starts true and becomes false only if a qualifier named "write" exists; its
                    // text fills the column after the system flag.
                    bool flag = true;
                    string text6 = propertyData.Type.ToString();
                    if (propertyData.IsArray)
                    {
                        text6 += "[]";
                    }

                    // Names are compared case-insensitively under the current culture; if several
                    // qualifiers are named description, the last one wins.
                    foreach (QualifierData qualifierData2 in propertyData.Qualifiers)
                    {
                        if (qualifierData2.Name.Equals("description", StringComparison.CurrentCultureIgnoreCase))
                        {
                            text5 = qualifierData2.Value.ToString();
                        }

                        if (qualifierData2.Name.Equals("write", StringComparison.CurrentCultureIgnoreCase))
                        {
                            flag = false;
                        }
                    }

                    this.WriteOutput(
                        "Class" + this.FormatPropertyName(propertyData),
                        FontStyle.Bold,
                        true,
                        true);
                    bool isSystemProperty;
                    string text7;
                    // Both outputs are used below: the flag fills a list column and the text is
                    // written to the output.
                    this.ReadQualifiers(
                        propertyData,
                        out isSystemProperty,
                        out text7);
                    this.WriteOutput(
                        text7,
                        FontStyle.Bold,
                        true,
                        true);
                    ListViewItem listViewItem = new ListViewItem();
                    listViewItem.Text = text4;
                    listViewItem.Name = text4;
                    listViewItem.ToolTipText = text5;
                    // The row keeps the PropertyData object itself, and Name is the property name,
                    // so the row can be looked up by key.
                    listViewItem.Tag = propertyData;
                    ListViewItem listViewItem2 = listViewItem;
                    // Columns after the name, in order: type with "[]" for arrays, system flag,
                    // writable flag, description.
                    listViewItem2.SubItems.Add(text6);
                    listViewItem2.SubItems.Add(isSystemProperty.ToString());
                    listViewItem2.SubItems.Add(flag.ToString());
                    listViewItem2.SubItems.Add(text5);
                    this.propertyList.Items.Add(listViewItem2);
                }
            }
            else
            {
                this.WriteOutput(
                    "None",
                    FontStyle.Bold,
                    true,
                    true);
            }

            // Sorting must be set before Sort is called. The sort icon then shows classSort's
            // column and order.
            this.propertyList.Sorting = SortOrder.Ascending;
            this.propertyList.Sort();
            ListViewExtensions.ResizeColumnsToContent(this.propertyList);
            ListViewExtensions.SetSortIcon(
                this.propertyList,
                this.classSort.Column,
                this.classSort.Order);
            this.propertyList.EndUpdate();
            this.WriteOutput(
                "Methods",
                FontStyle.Bold,
                true,
                true);
            this.WriteOutput(
                "No. of Methods" + classEntry.Name + "None",
                FontStyle.Bold,
                true,
                true);
            // Count is appended with no separator, so 12 properties gives "Members12".
            this.detailsTab2.Text = string.Concat(
                "Members",
                classEntry.Class.Properties.Count,
                string.Empty);
        }

        /// <summary>
        /// Adds the prefix "Key - " when any qualifier is named key, ignoring case, and "[]" for
        /// arrays; a key String property Handle gives "Key - Handle : String".
        /// </summary>
        private string FormatPropertyName(PropertyData property)
        {
            string text = property.Name;
            string text2 = property.Type.ToString();
            bool flag = false;
            foreach (QualifierData qualifierData in property.Qualifiers)
            {
                if (qualifierData.Name.Equals("key", StringComparison.CurrentCultureIgnoreCase))
                {
                    flag = true;
                }
            }

            if (flag)
            {
                text = "Key - " + text;
            }

            if (property.IsArray)
            {
                text2 = text2 + "[]";
            }

            string text3 = text + " : " + text2;
            return text3;
        }
    }

}
