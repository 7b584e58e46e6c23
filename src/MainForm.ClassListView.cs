/*
 * Fills the main form's class list from cached item lists and keeps the detail controls in step
 * with what is selected there. PopulateListView adds items to classList, either all of them or
 * only those whose third column matches a filter. It then applies the current sort column and
 * order. LoadNodeContent looks up a computer path in PrimaryCache and, when an entry is found,
 * passes the cached list to PopulateListView and updates the caption and related controls. The
 * mouse-down and selection handlers read the CacheEntry2 kept in each item's Tag to fill text
 * boxes, the property list and the data grid, or reset them when nothing is selected.
 */
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using System.Runtime.Caching;
using System.Drawing;
using System;
namespace App
{
    public sealed partial class MainForm : Form
    {
        #region Primary Functions
        /// <summary>
        /// Items are appended to whatever classList already holds. Nothing is cleared here. An
        /// empty specialFilterColumn adds every item unfiltered.
        /// </summary>
        private void PopulateListView(List<ListViewItem> NEWData, string specialFilterColumn = "", bool textSearch = false)
        {
            ApplyViewMode(Constants.GetResourceId(28104) != 0);

            // Redrawing is suspended during the bulk add and resumes at EndUpdate.
            classList.BeginUpdate();
            // Equals is called on the filter itself, so a null filter throws; callers pass an
            // empty string to skip filtering.
            if (specialFilterColumn.Equals(""))
                classList.Items.AddRange(NEWData.ToArray());
            else
            {
                foreach (ListViewItem lvi in NEWData)
                {
                    // Text mode lower-cases only the item text, so the filter must already be
                    // lower case: "disk" matches "Win32_DiskDrive", while "Disk" does not.
                    if (textSearch)
                    {
                        if (lvi.SubItems[2].Text.ToLower().Contains(specialFilterColumn))
                            classList.Items.Add(lvi);
                    }
                    else
                    {
                        // Exact mode lower-cases both sides, giving a whole-value match that
                        // ignores case.
                        if (lvi.SubItems[2].Text.ToLower().Equals(specialFilterColumn.ToLower()))
                            classList.Items.Add(lvi);
                    }
                }
            }
            classList.EndUpdate();
            // The header icon is set from namespaceSort before sorting, so it shows the column and
            // order the sort uses.
            ListViewExtensions.SetSortIcon(classList, namespaceSort.Column, namespaceSort.Order);
            classList.Sort();
            // Sorting can move the selected item, so it is scrolled back into view.
            if (classList.SelectedItems.Count > Constants.GetResourceId(28112))
            {
                classList.EnsureVisible(classList.SelectedItems[Constants.GetResourceId(28116)].Index);
            }
        }


        /// <summary>
        /// A null tag returns at once. Otherwise the wait cursor is shown until the finally block
        /// restores it.
        /// </summary>
        void LoadNodeContent(ManagementObjectTag computer)
        {
            if (computer == null)
                return;

            TreeNode selectedNode = classTree.SelectedNode;
            this.Cursor = Cursors.WaitCursor;

            // Any exception in the lookup, including a failed cast or a null selected node, is
            // swallowed by the empty catch.
            try
            {
                //Check if the node is already loaded in the cache.
                object cachedComputer = PrimaryCache.Get(computer.Path);
                if (cachedComputer != null)
                {
                    // A cache hit is expected to hold the List<ListViewItem> built for that path.
                    List<ListViewItem> computerDetails = (List<ListViewItem>)(cachedComputer);
                    PopulateListView(computerDetails, "", Constants.GetResourceId(28120) != 0);
                    detailGroup.Text = ResourceStrings.GetKey(84810) + computer.ClassCount + ResourceStrings.GetKey(81508);
                    // The back colour is picked by comparing ClassCount with a resource threshold.
                    classList.BackColor = computer.ClassCount > Constants.GetResourceId(28124) ? defaultColor : alternateRowColor;
                    detailsEnabled.Enabled = Constants.GetResourceId(28128) != 0;
                    countLabel4.Enabled = Constants.GetResourceId(28132) != 0;
                    detailTextBox.Enabled = Constants.GetResourceId(28136) != 0;
                }
                else
                {
                    // When the cache has no entry, only the node's colour is reset and the list is
                    // left unchanged.
                    selectedNode.ForeColor = Color.Empty;
                }
            }
            catch (System.Exception)
            {

            }
            finally
            {
                //Reset the cursor.
                this.Cursor = Cursors.Default;
            }
        }

        private void OnListViewMouseDown(object sender, MouseEventArgs e)
        {
            ListView lvSelected;
            ListViewItem selected;
            // For the matching mouse button, the item under the pointer gets its Selected flag set
            // and the context menu opens at the click point.
            if (e.Button == (MouseButtons)Constants.GetResourceId(28140))
            {
                lvSelected = ((ListView)sender);
                selected = lvSelected.GetItemAt(e.X, e.Y);
                if (selected != null)
                {
                    selected.Selected = Constants.GetResourceId(28144) != 0;
                    treeContextMenu.Show(lvSelected, e.Location);
                }
            }

            // The "as" cast leaves entry null when the tag is not a CacheEntry2, so the detail
            // update below is skipped.
            CacheEntry2 entry = classList.SelectedItems.Count > 0
                ? classList.SelectedItems[Constants.GetResourceId(28148)].Tag as CacheEntry2
                : null;
            if (entry != null)
            {
                hostBox.Text = GetDisplayText(entry);
                if (classList.SelectedItems[Constants.GetResourceId(28152)] != null)
                {
                    // This cast is safe only because entry was already checked non-null for the
                    // same item.
                    breadcrumbBox.Text = ((CacheEntry2)classList.SelectedItems[Constants.GetResourceId(28156)].Tag).Path;
                }
                // Gray items show a notice in commentLabel and set footerIconBox differently from
                // normal items.
                if (classList.SelectedItems[Constants.GetResourceId(28160)].ForeColor == Color.Gray)
                {
                    commentLabel.ForeColor = detailGroup.ForeColor;
                    commentLabel.Text = ResourceStrings.GetKey(84829);
                    footerIconBox.Enabled = Constants.GetResourceId(28164) != 0;
                }
                else
                {
                    commentLabel.Text = "";
                    footerIconBox.Enabled = Constants.GetResourceId(28168) != 0;
                }
                actionButton.Enabled = Constants.GetResourceId(28172) != 0;
                // Clearing and refreshing the rich text keeps the previous entry's content from
                // staying on screen.
                contentRichText.Clear();
                contentRichText.Refresh();
                saveButton.Enabled = Constants.GetResourceId(28176) != 0;
            }
        }

        private string GetDisplayText(CacheEntry2 entry)
        {
            return ResourceStrings.GetKey(84854) + entry.Name;
        }

        private void OnItemSelectionChanged(object sender, EventArgs e)
        {
            // With nothing selected, the details, property grid, labels and data grid are reset,
            // and the property columns are rebuilt.
            if (classList.SelectedItems.Count == 0)
            {
                SetDetailsVisible(Constants.GetResourceId(28180) != 0);
                propertyGrid.SelectedObject = null;
                ResetLabels();
                ClearDataGrid();
                InitializeColumns2();
                return;
            }

            ListViewItem firstItem = classList.SelectedItems[Constants.GetResourceId(28184)];
            if (firstItem == null)
                return;

            CacheEntry2 entry = firstItem.Tag as CacheEntry2;
            if (entry == null)
                return;

            // Empty entries clear the status text and change the details visibility without
            // loading anything.
            if (entry.IsEmpty)
            {
                statusLabel3.Text = "";
                SetDetailsVisible(Constants.GetResourceId(28188) != 0);
                return;
            }

            // The steps run in order: key, class selection, property list, then the grid.
            // DataSource is set to null before PopulateDataGrid so the grid rebinds fresh.
            keyTextBox.Text = entry.Key;
            OnClassSelected(entry);
            PopulatePropertyList(entry);
            dataGrid.DataSource = null;
            PopulateDataGrid(entry);
        }

        private void ResetLabels()
        {
            secondaryTab.Text = ResourceStrings.GetKey(196);
            detailsTab2.Text = ResourceStrings.GetKey(11322);
            detailTab.Text = ResourceStrings.GetKey(84883);
            keyTextBox.Text = string.Empty;
        }

        private void InitializeColumns2()
        {
            // Clear removes both items and columns, so all five columns are added again.
            propertyList.Clear();
            propertyList.Columns.Add(ResourceStrings.GetKey(84898), Constants.GetResourceId(28192), (HorizontalAlignment)Constants.GetResourceId(28196));
            propertyList.Columns.Add(ResourceStrings.GetKey(71220), Constants.GetResourceId(28200), (HorizontalAlignment)Constants.GetResourceId(28204));
            propertyList.Columns.Add(ResourceStrings.GetKey(84925), Constants.GetResourceId(28208), (HorizontalAlignment)Constants.GetResourceId(28212));
            propertyList.Columns.Add(ResourceStrings.GetKey(84968), Constants.GetResourceId(28216), (HorizontalAlignment)Constants.GetResourceId(28220));
            propertyList.Columns.Add(ResourceStrings.GetKey(10934), Constants.GetResourceId(28224), (HorizontalAlignment)Constants.GetResourceId(28228));
            // Columns are auto-resized only after all five exist.
            propertyList.AutoResizeColumns((ColumnHeaderAutoResizeStyle)Constants.GetResourceId(28232));
            propertyGrid.BackColor = backdropColor;
            propertyGrid.ViewBackColor = backdropColor;
            infoRichText.Clear();
        }
        #endregion

    }
}
