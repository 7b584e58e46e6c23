using System;
using System.Windows.Forms;

namespace App
{
    public sealed partial class MainForm
    {
        /// <summary>
        /// Row test of the result search: a row matches when its cell in the column named by
        /// SearchText holds the filter box text.
        /// </summary>
        private sealed class RowFilter3
        {
            public MainForm Owner;
            public string SearchText;

            public bool MatchesRow(DataGridViewRow row)
            {
                return string.Equals(Convert.ToString(row.Cells[SearchText].Value), Owner.filterTextBox.Text, StringComparison.CurrentCultureIgnoreCase);
            }
        }
    }
}
