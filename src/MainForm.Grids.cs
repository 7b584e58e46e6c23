using System;
using System.Drawing;
using System.Windows.Forms;

namespace App
{
    public sealed partial class MainForm
    {
        /// <summary>Gives a result grid the window's row colours.</summary>
        private void ApplyGridSettings(DataGridView grid)
        {
            grid.AlternatingRowsDefaultCellStyle.BackColor = AlternateRowColor;
        }

        /// <summary>
        /// The filter box of the main result grid: selects the first row whose cell in the sort
        /// column holds the box's text (RowFilter).
        /// </summary>
        private void OnRecordFilterTextChanged(object sender, EventArgs e)
        {
            RowFilter filter = new RowFilter();
            filter.Owner = this;
            filter.FilterText = SortColumn;
            foreach (DataGridViewRow row in resultsGrid.Rows)
            {
                if (!row.IsNewRow && filter.MatchesRow(row))
                {
                    row.Selected = true;
                    GridRowSelector.Invoke(resultsGrid, row.Index);
                    return;
                }
            }
        }

        /// <summary>Draws the header of an owner-drawn tab of the main tabs.</summary>
        private void DrawTabItem(object sender, DrawItemEventArgs e)
        {
            TextRenderer.DrawText(e.Graphics, mainTabs.TabPages[e.Index].Text, e.Font, e.Bounds, e.ForeColor);
        }

        /// <summary>
        /// An action queued to run once when the window loads (HandleFormLoad4).
        /// </summary>
        private static class StartupAction
        {
            public static Action Pending;

            public static bool IsPending
            {
                get { return Pending != null; }
            }

            public static void Run()
            {
                Action action = Pending;
                Pending = null;
                action();
            }
        }
    }
}
