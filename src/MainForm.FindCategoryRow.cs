/*
 * Looks up the category text in column 9 of the current row of resultsGrid3, finds the first row
 * whose column 3 holds the same text, and moves the selection, Loader's position and the scroll to
 * it. It then sets Bindings.Filter from a resource format string built with that text, and adds
 * the contents of manualSearchTextBox when that box is not empty. The box's background color shows
 * which case applied. If no row matches, the box turns light coral, manualFirstButton is clicked
 * and the category-only filter is used. Finally a click on cell (0,0) is replayed through
 * HandleCellClick and focus returns to the search box.
 */
using System;
using System.Windows.Forms;
using System.Linq;
using System.Drawing;

namespace App
{
    public sealed partial class MainForm : Form
    {
        /// <summary>
        /// Click handler. Any exception raised in the body that the inner catch does not handle
        /// ends in the outer catch, which shows a message box instead of letting the exception
        /// escape. Examples are a null CurrentRow or a null cell value.
        /// </summary>
        private void OnFindRowClick(object sender, System.EventArgs e)
        {
            try
            {
                // With zero or one row in the grid the handler does nothing.
                if (resultsGrid3.Rows.Count > 1)
                {
                    // This stays empty unless one of the branches below assigns it. If it is still
                    // empty at the check further down, all searching and filtering is skipped.
                    string searchText = "";

                    // When ShouldRetry is set, the column 9 text is taken as is. It is not
                    // compared with the listed values, and the column-count test that the other
                    // branches use is not applied.
                    if (ShouldRetry)
                    {
                        searchText = (resultsGrid3.CurrentRow.Cells[9].Value.ToString());
                    }
                    else if (resultsGrid3.CurrentRow.Cells.Count > 9 && resultsGrid3.CurrentRow.Cells[9].Value.ToString().Equals(ResourceStrings.GetKey(42505)))
                    {
                        // Each branch first checks that the row has more than nine cells, so index
                        // 9 exists, and then compares the cell text with one resource string. On a
                        // match, searchText becomes that same string, so only these listed values
                        // start a search. The comparison uses string.Equals with no options, which
                        // is ordinal and case-sensitive. Branches are tried in order and the first
                        // match wins.
                        searchText = ResourceStrings.GetKey(42505);
                    }
                    else if (resultsGrid3.CurrentRow.Cells.Count > 9 && resultsGrid3.CurrentRow.Cells[9].Value.ToString().Equals(ResourceStrings.GetKey(108161)))
                    {
                        searchText = ResourceStrings.GetKey(108161);
                    }
                    else if (resultsGrid3.CurrentRow.Cells.Count > 9 && resultsGrid3.CurrentRow.Cells[9].Value.ToString().Equals(ResourceStrings.GetKey(33937)))
                    {
                        searchText = ResourceStrings.GetKey(33937);
                    }
                    else if (resultsGrid3.CurrentRow.Cells.Count > 9 && resultsGrid3.CurrentRow.Cells[9].Value.ToString().Equals(ResourceStrings.GetKey(106873)))
                    {
                        searchText = ResourceStrings.GetKey(106873);
                    }
                    else if (resultsGrid3.CurrentRow.Cells.Count > 9 && resultsGrid3.CurrentRow.Cells[9].Value.ToString().Equals(ResourceStrings.GetKey(134909)))
                    {
                        searchText = ResourceStrings.GetKey(134909);
                    }
                    else if (resultsGrid3.CurrentRow.Cells.Count > 9 && resultsGrid3.CurrentRow.Cells[9].Value.ToString().Equals(ResourceStrings.GetKey(111861)))
                    {
                        searchText = ResourceStrings.GetKey(111861);
                    }
                    else if (resultsGrid3.CurrentRow.Cells.Count > 9 && resultsGrid3.CurrentRow.Cells[9].Value.ToString().Equals(ResourceStrings.GetKey(133417)))
                    {
                        searchText = ResourceStrings.GetKey(133417);
                    }
                    else if (resultsGrid3.CurrentRow.Cells.Count > 9 && resultsGrid3.CurrentRow.Cells[9].Value.ToString().Equals(ResourceStrings.GetKey(33243)))
                    {
                        searchText = ResourceStrings.GetKey(33243);
                    }
                    else if (resultsGrid3.CurrentRow.Cells.Count > 9 && resultsGrid3.CurrentRow.Cells[9].Value.ToString().Equals(ResourceStrings.GetKey(127803)))
                    {
                        searchText = ResourceStrings.GetKey(127803);
                    }
                    else if (resultsGrid3.CurrentRow.Cells.Count > 9 && resultsGrid3.CurrentRow.Cells[9].Value.ToString().Equals(ResourceStrings.GetKey(10902)))
                    {
                        searchText = ResourceStrings.GetKey(10902);
                    }
                    else if (resultsGrid3.CurrentRow.Cells.Count > 9 && resultsGrid3.CurrentRow.Cells[9].Value.ToString().Equals(ResourceStrings.GetKey(80555)))
                    {
                        searchText = ResourceStrings.GetKey(80555);
                    }
                    else if (resultsGrid3.CurrentRow.Cells.Count > 9 && resultsGrid3.CurrentRow.Cells[9].Value.ToString().Equals(ResourceStrings.GetKey(126014)))
                    {
                        searchText = ResourceStrings.GetKey(126014);
                    }
                    else if (resultsGrid3.CurrentRow.Cells.Count > 9 && resultsGrid3.CurrentRow.Cells[9].Value.ToString().Equals(ResourceStrings.GetKey(90293)))
                    {
                        searchText = ResourceStrings.GetKey(90293);
                    }
                    else if (resultsGrid3.CurrentRow.Cells.Count > 9 && resultsGrid3.CurrentRow.Cells[9].Value.ToString().Equals(ResourceStrings.GetKey(128724)))
                    {
                        searchText = ResourceStrings.GetKey(128724);
                    }
                    else if (resultsGrid3.CurrentRow.Cells.Count > 9 && resultsGrid3.CurrentRow.Cells[9].Value.ToString().Equals(ResourceStrings.GetKey(134035)))
                    {
                        searchText = ResourceStrings.GetKey(134035);
                    }
                    else if (resultsGrid3.CurrentRow.Cells.Count > 9 && resultsGrid3.CurrentRow.Cells[9].Value.ToString().Equals(ResourceStrings.GetKey(134458)))
                    {
                        searchText = ResourceStrings.GetKey(134458);
                    }
                    else if (resultsGrid3.CurrentRow.Cells.Count > 9 && resultsGrid3.CurrentRow.Cells[9].Value.ToString().Equals(ResourceStrings.GetKey(113600)))
                    {
                        searchText = ResourceStrings.GetKey(113600);
                    }
                    else if (resultsGrid3.CurrentRow.Cells.Count > 9 && resultsGrid3.CurrentRow.Cells[9].Value.ToString().Equals(ResourceStrings.GetKey(10934)))
                    {
                        searchText = ResourceStrings.GetKey(10934);
                    }
                    else if (resultsGrid3.CurrentRow.Cells.Count > 9 && resultsGrid3.CurrentRow.Cells[9].Value.ToString().Equals(ResourceStrings.GetKey(125189)))
                    {
                        searchText = ResourceStrings.GetKey(125189);
                    }
                    else if (resultsGrid3.CurrentRow.Cells.Count > 9 && resultsGrid3.CurrentRow.Cells[9].Value.ToString().Equals(ResourceStrings.GetKey(51873)))
                    {
                        searchText = ResourceStrings.GetKey(51873);
                    }
                    else if (resultsGrid3.CurrentRow.Cells.Count > 9 && resultsGrid3.CurrentRow.Cells[9].Value.ToString().Equals(ResourceStrings.GetKey(108195)))
                    {
                        searchText = ResourceStrings.GetKey(108195);
                    }
                    else if (resultsGrid3.CurrentRow.Cells.Count > 9 && resultsGrid3.CurrentRow.Cells[9].Value.ToString().Equals(ResourceStrings.GetKey(112269)))
                    {
                        searchText = ResourceStrings.GetKey(112269);
                    }
                    else if (resultsGrid3.CurrentRow.Cells.Count > 9 && resultsGrid3.CurrentRow.Cells[9].Value.ToString().Equals(ResourceStrings.GetKey(42477)))
                    {
                        searchText = ResourceStrings.GetKey(42477);
                    }
                    else if (resultsGrid3.CurrentRow.Cells.Count > 9 && resultsGrid3.CurrentRow.Cells[9].Value.ToString().Equals(ResourceStrings.GetKey(14201)))
                    {
                        searchText = ResourceStrings.GetKey(14201);
                    }
                    else if (resultsGrid3.CurrentRow.Cells.Count > 9 && resultsGrid3.CurrentRow.Cells[9].Value.ToString().Equals(ResourceStrings.GetKey(122146)))
                    {
                        searchText = ResourceStrings.GetKey(122146);
                    }
                    else if (resultsGrid3.CurrentRow.Cells.Count > 9 && resultsGrid3.CurrentRow.Cells[9].Value.ToString().Equals(ResourceStrings.GetKey(112585)))
                    {
                        // If the column 9 text matches none of the listed strings, searchText
                        // stays empty and the click has no further effect.
                        searchText = ResourceStrings.GetKey(112585);
                    }

                    if (searchText != "")
                    {
                        int index;
                        try
                        {
                            // Finds the first row whose column 3 text equals searchText. First
                            // throws when no row matches. A row with a null value in column 3 also
                            // throws when ToString is called on it. Both cases send control to the
                            // inner catch.
                            var selected = resultsGrid3.Rows.Cast<DataGridViewRow>().Where(row => row.Cells[3].Value.ToString().Equals(searchText)).First();
                            index = selected.Index;
                            resultsGrid3.Rows[index].Selected = true;
                            // Loader's Position is kept equal to the selected grid row index.
                            // Setting FirstDisplayedScrollingRowIndex scrolls the row to the top
                            // of the visible area.
                            Loader.Position = index;
                            resultsGrid3.FirstDisplayedScrollingRowIndex = index;
                            // Any non-empty text in the manual search box narrows the filter
                            // further. A light green box marks this combined mode, and a white box
                            // marks the category-only mode.
                            if (manualSearchTextBox.Text != "")
                            {
                                IsDirty = true;
                                manualSearchTextBox.BackColor = Color.LightGreen;
                                // Single quotes in the typed text are doubled, which is the escape
                                // for a quote inside a quoted literal in a row-filter expression.
                                // For example, it's becomes it''s. The format receives searchText
                                // as argument 0 and the escaped box text as argument 1.
                                string filter = string.Format(ResourceStrings.GetKey(73476), searchText, manualSearchTextBox.Text.Replace("'", "''"));
                                Bindings.Filter = filter;
                            }
                            else
                            {
                                // Without typed text, the filter uses only searchText, and the
                                // selection found above is replaced by row 0 before the filter is
                                // applied. In this branch the lookup only confirms that a matching
                                // row exists.
                                IsDirty = false;
                                manualSearchTextBox.BackColor = Color.White;
                                string filter = string.Format(ResourceStrings.GetKey(73507), searchText);
                                index = 0;
                                resultsGrid3.Rows[index].Selected = true;
                                Loader.Position = index;
                                resultsGrid3.FirstDisplayedScrollingRowIndex = index;
                                Bindings.Filter = filter;
                            }
                        }
                        catch (Exception)
                        {
                            // Reached when no row has the category in column 3, or when a step of
                            // the lookup throws. The box turns light coral, but the same
                            // category-only filter that the empty-box branch uses is still
                            // applied. IsDirty is cleared as in that branch.
                            IsDirty = false;
                            manualSearchTextBox.BackColor = Color.LightCoral;
                            // manualFirstButton's Click handlers run synchronously here, before
                            // the selection is reset and the filter is set.
                            manualFirstButton.PerformClick();
                            string filter = string.Format(ResourceStrings.GetKey(73507), searchText);
                            index = 0;
                            resultsGrid3.Rows[index].Selected = true;
                            Loader.Position = index;
                            resultsGrid3.FirstDisplayedScrollingRowIndex = index;
                            Bindings.Filter = filter;
                        }
                        // Replays a click on column 0, row 0 after the filter has been set.
                        // Whatever HandleCellClick does with the clicked row therefore works on
                        // the first row of the filtered list. This runs after both the success
                        // path and the no-match path.
                        HandleCellClick(resultsGrid3, new DataGridViewCellEventArgs(0, 0));
                        // Focus goes back to manualSearchTextBox, ready for more typing, whichever
                        // path was taken.
                        manualSearchTextBox.Focus();
                    }
                }
            }
            catch (Exception)
            {
                // The message text comes from resource key 73534. It covers failures outside the
                // inner lookup, such as reading column 9 of a row that has too few cells in the
                // ShouldRetry branch.
                DialogResult dialogResult = (MessageBox.Show(ResourceStrings.GetKey(73534)));
            }
        }
    }
}
