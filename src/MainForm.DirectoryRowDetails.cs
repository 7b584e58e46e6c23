/*
 * Handles a click on a result-grid cell. It recomputes the paging state for the clicked row and
 * enables the form's controls from the row count. It then writes an aligned name/value listing of
 * that row's cells into a rich text box. A first pass over the column headers finds the widest
 * label, and a second pass formats each non-null cell. Dates, certain named columns and one column
 * that can be expanded with WMI values get special text, and one directory target gets an extra
 * attribute-count line. Any SystemException raised in this work is shown in a message box.
 */
namespace App {
    public sealed partial class MainForm : System.Windows.Forms.Form {
        private void OnResultCellClick(object sender, System.Windows.Forms.DataGridViewCellEventArgs e) {
            // Clicks on the column header arrive with a negative RowIndex, so the method returns
            // before any state is touched.
            if (e.RowIndex < 0) {
                return;
            }
            int firstColumn = Constants.GetResourceId(42976);
            System.Text.StringBuilder details = new System.Text.StringBuilder();
            // All of the work, including the cancelButton update, runs only when the grid's count
            // of cells in the given state is above the threshold. Otherwise the click changes
            // nothing.
            if (resultGrid.GetCellCount((System.Windows.Forms.DataGridViewElementStates)Constants.GetResourceId(42980)) > Constants.GetResourceId(42984)) {
                int rowIndex = e.RowIndex;
                Loader.SelectedRow = e.RowIndex;
                int rowCount = resultGrid.Rows.Count;
                try {
                    // If Loader.PageSize is zero, this division throws DivideByZeroException. That
                    // is a SystemException, so the catch below reports it and the remaining
                    // controls stay as they were.
                    Loader.PageCount = rowCount / Loader.PageSize;
                    if (rowCount % Loader.PageSize > Constants.GetResourceId(42988)) {
                        Loader.PageCount = Loader.PageCount + Constants.GetResourceId(42992);
                    }
                    // A row that falls inside the last page-sized block of rows maps to the final
                    // page from PageCount. Any other row's page comes from dividing its index by a
                    // constant, not by Loader.PageSize.
                    if (e.RowIndex + Constants.GetResourceId(42996) >= rowCount - Loader.PageSize + Constants.GetResourceId(43000)) {
                        Loader.CurrentPage = Loader.PageCount - Constants.GetResourceId(43004);
                    } else {
                        Loader.CurrentPage = e.RowIndex / Constants.GetResourceId(43008);
                    }
                    logTotalLabel.Text = string.Format(ResourceStrings.GetKey(73825), Loader.CurrentPage + Constants.GetResourceId(43012), Loader.PageCount);
                    // RowOffset is the selected row's distance from the first visible scrolling
                    // row, shifted by a constant. This lets the row's on-screen position be known
                    // after paging.
                    Loader.RowOffset = Loader.SelectedRow + Constants.GetResourceId(43016) - resultGrid.FirstDisplayedScrollingRowIndex;
                    // Each Enabled assignment picks one of two integer constants and turns it into
                    // a bool by comparing it with zero.
                    copyButton.Enabled = (Loader.CurrentPage == 0 ? Constants.GetResourceId(43024) : Constants.GetResourceId(43020)) != 0;
                    logLastButton.Enabled = (Loader.CurrentPage + Constants.GetResourceId(43028) >= Loader.PageCount ? Constants.GetResourceId(43036) : Constants.GetResourceId(43032)) != 0;
                    filterTextBox.Enabled = (rowCount > Constants.GetResourceId(43040) ? Constants.GetResourceId(43048) : Constants.GetResourceId(43044)) != 0;
                    filterTextBox.Text = (rowCount > Constants.GetResourceId(43052) ? (IsDirty ? Properties.Resources.AllEventLogEntries : Properties.Resources.AllFiles) : Properties.Resources.NoFiles);
                    if (!IsDirty) {
                        // The fallback text applies only when the grid is not dirty and the
                        // resource string chosen above came out empty.
                        if (string.Equals(filterTextBox.Text, "")) {
                            filterTextBox.Text = Properties.Resources.SelectAll;
                        }
                    }
                    logAutoScrollCheckBox.Enabled = (rowCount > Constants.GetResourceId(43056) ? Constants.GetResourceId(43064) : Constants.GetResourceId(43060)) != 0;
                    fourthButtonD.Enabled = (rowCount > Constants.GetResourceId(43068) ? Constants.GetResourceId(43076) : Constants.GetResourceId(43072)) != 0;
                    addButton2.Enabled = (rowCount > Constants.GetResourceId(43080) ? Constants.GetResourceId(43088) : Constants.GetResourceId(43084)) != 0;
                    fourthButtonB.Enabled = (rowCount > Constants.GetResourceId(43092) ? Constants.GetResourceId(43100) : Constants.GetResourceId(43096)) != 0;
                    firstButton.Enabled = (rowCount > Constants.GetResourceId(43104) ? Constants.GetResourceId(43112) : Constants.GetResourceId(43108)) != 0;
                    int columnCount = resultGrid.ColumnCount;
                    int maxWidth = Constants.GetResourceId(43116);
                    string word = "";
                    // The starting column depends on whether a particular column carries a
                    // specific name. Both loops below start from it, so columns before it never
                    // appear in the listing.
                    firstColumn = resultGrid.Columns[Constants.GetResourceId(43120)].Name.ToString() == ResourceStrings.GetKey(3070) ? Constants.GetResourceId(43128) : Constants.GetResourceId(43124);
                    // Each header is cut at the separator character and only its first token is
                    // kept. The longest token becomes maxWidth, so every label can be padded to
                    // the same width.
                    for (int column = firstColumn; column < columnCount; column += Constants.GetResourceId(43144)) {
                        string header = resultGrid.Columns[column].HeaderText;
                        char[] separators = new char[Constants.GetResourceId(43132)];
                        separators[Constants.GetResourceId(43136)] = (char)Constants.GetResourceId(43140);
                        word = System.Linq.Enumerable.First<string>(header.Split(separators));
                        if (word.Length > maxWidth) {
                            maxWidth = word.Length;
                        }
                    }
                    // A cell whose value is null gets no line at all, so the listing can have
                    // fewer entries than the grid has columns.
                    for (int column = firstColumn; column < columnCount; column += Constants.GetResourceId(43172)) {
                        object value = resultGrid[column, rowIndex].Value;
                        if (value != null) {
                            // A DateTime value is turned into a string, parsed back and formatted
                            // again with the shared date format key.
                            if (value.GetType() == typeof(System.DateTime)) {
                                try {
                                    System.DateTime parsed = System.DateTime.Parse(value.ToString());
                                    value = parsed.ToString(ResourceStrings.GetKey(106));
                                } catch (System.ArgumentOutOfRangeException) {
                                    value = "";
                                } catch (System.UnauthorizedAccessException) {
                                    value = "";
                                }
                            }
                            string columnName = resultGrid.Columns[column].Name.ToString();
                            // Three named columns are rewritten to show local time, time zone name
                            // and UTC time together. If the parse fails, the empty catch leaves
                            // the value as it was.
                            if (columnName == ResourceStrings.GetKey(112910) || (columnName == ResourceStrings.GetKey(112941) || columnName == ResourceStrings.GetKey(112970))) {
                                try {
                                    System.DateTime localTime = System.DateTime.Parse(value.ToString());
                                    string localText = localTime.ToString(ResourceStrings.GetKey(106));
                                    // ToUniversalTime treats a parsed value of Unspecified kind as
                                    // local time.
                                    System.DateTime universalTime = localTime.ToUniversalTime();
                                    string universalText = universalTime.ToString(ResourceStrings.GetKey(106));
                                    value = string.Format(ResourceStrings.GetKey(134938), localText, GetTimeZoneName(localTime), universalText);
                                } catch (System.Exception) {
                                }
                            }
                            if (columnName == ResourceStrings.GetKey(9518)) {
                                // The WMI expansion happens only when a second column has a
                                // specific name. That column's value in the same row is the lookup
                                // key. A null key, or any other failure, is swallowed, and the
                                // plain value is kept.
                                if (resultGrid.Columns[Constants.GetResourceId(43148)].Name.ToString() == ResourceStrings.GetKey(98740)) {
                                    try {
                                        string text = value.ToString();
                                        string wmiValues = GetWmiValues(resultGrid[Constants.GetResourceId(43152), rowIndex].Value.ToString(), (uint)Constants.GetResourceId(43156));
                                        value = string.Format(ResourceStrings.GetKey(134973), text, wmiValues);
                                    } catch {
                                    }
                                }
                            }
                            // The negated widest-header width is passed into the format key to
                            // build the per-line format string, which keeps all values lined up.
                            string lineFormat = string.Format(ResourceStrings.GetKey(3591), -maxWidth, ResourceStrings.GetKey(74100));
                            string header = resultGrid.Columns[column].HeaderText;
                            char[] separators = new char[Constants.GetResourceId(43160)];
                            separators[Constants.GetResourceId(43164)] = (char)Constants.GetResourceId(43168);
                            // AppendLine adds its own line break after the extra NewLine, so a
                            // blank line separates each entry.
                            details.AppendLine(string.Concat(string.Format(lineFormat, System.Linq.Enumerable.First<string>(header.Split(separators)), value), System.Environment.NewLine));
                        }
                    }
                    outputBox2.Enabled = Constants.GetResourceId(43176) != 0;
                    outputBox2.ForeColor = HighlightColor;
                    outputBox2.BackColor = System.Drawing.SystemColors.Window;
                    outputBox2.Text = details.ToString();
                    // Directory users get an extra line with the count of values in one attribute
                    // of the underlying DirectoryEntry; the principal is read from the clicked
                    // row.
                    if (directoryTarget.Text == ResourceStrings.GetKey(33455)) {
                        // The cell is found by column name. The as-casts give null for anything
                        // that is not a Principal backed by a DirectoryEntry, and then the extra
                        // line is skipped.
                        System.DirectoryServices.AccountManagement.Principal principal = resultGrid.Rows[rowIndex].Cells[ResourceStrings.GetKey(141313)].Value as System.DirectoryServices.AccountManagement.Principal;
                        System.DirectoryServices.DirectoryEntry entry = principal == null ? null : principal.GetUnderlyingObject() as System.DirectoryServices.DirectoryEntry;
                        if (entry != null) {
                            int valueCount = entry.Properties[ResourceStrings.GetKey(141334)].Count;
                            System.Windows.Forms.RichTextBox box = outputBox2;
                            // The appended line uses the same format built from maxWidth, so its
                            // label lines up with the listing above.
                            box.Text = string.Concat(box.Text, System.Environment.NewLine, string.Format(string.Format(ResourceStrings.GetKey(3591), -maxWidth, ResourceStrings.GetKey(74100)), ResourceStrings.GetKey(141347), valueCount));
                            // detailsButton changes only when a DirectoryEntry was found.
                            // Otherwise it keeps its earlier state.
                            detailsButton.Enabled = (valueCount != 0 ? Constants.GetResourceId(43188) : Constants.GetResourceId(43184)) != 0;
                        }
                    }
                    outputBox2.Enabled = Constants.GetResourceId(43192) != 0;
                } catch (System.SystemException ex) {
                    // The full exception text, stack trace included, is shown to the user.
                    // Controls already updated before the failure keep their new values.
                    System.Windows.Forms.MessageBox.Show(ex.ToString());
                }
                // This runs even after a caught exception, but only inside the cell-count branch
                // above.
                cancelButton.Enabled = Constants.GetResourceId(43196) != 0;
            }
        }
    }
}
