/*
 * Handles Enter in the page selector by resetting the output and result boxes, then either
 * pressing the load button or calling RunSearch2 depending on the selected page and item. Also
 * keeps a MemoryCache held in Cache, which CreateCache replaces, and rebuilds the single column of
 * the history list.
 */
using System;
using System.Drawing;
using System.Runtime.Caching;
using System.Windows.Forms;

namespace App
{
    public sealed partial class MainForm : Form
    {
        #region Form Functions
        private void HandlePageKeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Enter)
            {
                // Suppressing the key press stops Enter from also raising KeyPress on the
                // selector.
                e.Handled = e.SuppressKeyPress = true;
                statusLabel3.Text = "";
                outputBox3.Clear();
                outputBox3.BackColor = TextColor;
                outputBox3.ForeColor = Color.Black;
                ResultBox.Clear();
                ResultBox.BackColor = TextColor;
                ResultBox.Enabled = true;
                // For these four pages an empty item ends the handler after the boxes are reset,
                // so nothing loads or searches.
                if (pageSelector.Text == "console" || pageSelector.Text == "computer management" || pageSelector.Text == "msc" || pageSelector.Text == "event viewer")
                {
                    if (selectedItem.Text.Length < 1) { return; }
                }
                if (pageSelector.Text == ResourceStrings.GetKey(97114))
                {
                    if (selectedItem.Text.Length < 1) { return; }
                    loadButton.Enabled = true;
                    loadButton.PerformClick();
                    return;
                }
                if (pageSelector.Text == "console")
                {
                    // The console page loads only when the item matches AppSettings.CurrentLabel,
                    // ignoring case; otherwise it falls through to the search.
                    if (string.Equals(selectedItem.Text, AppSettings.CurrentLabel, StringComparison.OrdinalIgnoreCase))
                    {
                        loadButton.Enabled = true;
                        loadButton.PerformClick();
                        return;
                    }
                }
                if (pageSelector.Text == ResourceStrings.GetKey(103098))
                {
                    if (pageSelector.Text.Contains(ResourceStrings.GetKey(97157)))
                    {
                        if (string.Equals(selectedItem.Text, AppSettings.CurrentLabel, StringComparison.OrdinalIgnoreCase))
                        {
                            loadButton.Enabled = true;
                            loadButton.PerformClick();
                            return;
                        }
                    }
                }
                // Every page that did not return above searches, except the one named by key
                // 98074.
                if (pageSelector.Text != ResourceStrings.GetKey(98074))
                {
                    RunSearch2();
                }
            }
        }
        #endregion

        #region savestateerfuncs
        private void AddToCache(string test, object result)
        {
            CacheItem item = new CacheItem(test, result);
            // Set replaces any entry already stored under the same key.
            Cache.Set(item, CachePolicy);
        }

        private void CreateCache()
        {
            // The previous cache is disposed first, so all its entries are lost; Cache must
            // already exist.
            Cache.Dispose();
            Cache = new MemoryCache("cache", SettingsCollectionHolder.Value);
        }
        #endregion

        private void InitializeColumns()
        {
            // ListView.Clear removes columns as well as items, so the column is re-added; width -2
            // sizes it to its header.
            historyList.Clear();
            historyList.Columns.Add(ResourceStrings.GetKey(196), -2, HorizontalAlignment.Left);
        }
    }
}
