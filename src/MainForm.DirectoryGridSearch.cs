/*
 * Searches resultGrid and selects a row, but only when a value read from resultGrid exceeds a
 * threshold. The search text comes from a fixed grid cell when ShouldRetry is true, otherwise from
 * the first matching candidate in a table. The first row that passes a row filter is then
 * selected, its index goes to Loader and the grid, and a message goes to Bindings. IsDirty and
 * filterTextBox are set separately for the found, else and exception outcomes.
 */
namespace App
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.Windows.Forms;
    public sealed partial class MainForm : Form
    {
        /// <summary>
        /// The whole flow runs in one try, so any exception ends in the message box at the bottom
        /// instead of leaving the event handler. This includes one thrown inside the inner catch or
        /// by the trailing calls.
        /// </summary>
        private void OnSearchRequested(object sender, EventArgs e)
        {
            try
            {
                if (SharedInstanceHolder052.Invoke(resultGrid) > Constants.GetResourceId(42784))
                {
                    int rowIndex;
                    DataGridViewRow matchRow;
                    string message, notFound, failMessage;
                    // The delegate starts as the shared SingletonHolder24.RowFilter, and the
                    // search falls back to the new filter's MatchesRow only when that is null.
                    Func<DataGridViewRow, bool> rowFilter = SingletonHolder24.RowFilter;
                    RowFilter3 filter = new RowFilter3();
                    filter.Owner = this;
                    filter.SearchText = "";
                    // ShouldRetry chooses where the search text comes from: a fixed cell of
                    // resultGrid when true, otherwise the candidate table below.
                    if (ShouldRetry)
                    {
                        filter.SearchText = BlockPool.Invoke(StaticHolder058.Invoke(RowAccessor.Invoke(InstanceHolder121.Invoke(resultGrid), Constants.GetResourceId(42788))));
                    }
                    else
                    {
                        // Each row: minimum cell count, cell index, resource key of the search text.
                        int[,] candidates =
                        {
                            { 42792, 42796, 42505 },
                            { 42800, 42804, 108161 },
                            { 42808, 42812, 33937 },
                            { 42816, 42820, 134909 },
                            { 42824, 42828, 111861 },
                            { 42832, 42836, 127803 },
                            { 42840, 42844, 141292 },
                            { 42848, 42852, 10902 },
                            { 42856, 42860, 10902 },
                            { 42864, 42868, 128724 },
                            { 42872, 42876, 126014 },
                            { 42880, 42884, 90293 },
                            { 42888, 42892, 113600 },
                            { 42896, 42900, 10934 },
                            { 42904, 42908, 125189 },
                            { 42912, 42916, 122146 }
                        };
                        // Rows are tried in table order, and the break keeps the first hit; if no
                        // row matches, SearchText stays the empty string set above.
                        for (int i = 0; i < candidates.GetLength(0); i++)
                        {
                            // The && short-circuits, so the cell at candidates[i, 1] is read only
                            // once the value from resultGrid reaches that row's minimum. For
                            // example, row 0 reads its cell only when that value is at least
                            // GetResourceId(42792).
                            if (SharedInstanceHolder072.Invoke(InstanceHolder121.Invoke(resultGrid)) >= Constants.GetResourceId(candidates[i, 0])
                                && ExplorerSlot110.Call(BlockPool.Invoke(StaticHolder058.Invoke(RowAccessor.Invoke(InstanceHolder121.Invoke(resultGrid), Constants.GetResourceId(candidates[i, 1])))), ResourceStrings.GetKey(candidates[i, 2])))
                            {
                                filter.SearchText = ResourceStrings.GetKey(candidates[i, 2]);
                                break;
                            }
                        }
                    }
                    // This is the default index, which is later replaced by the matched row's
                    // index or by the reset values in the else and failure paths.
                    rowIndex = Constants.GetResourceId(42920);
                    if (EmptyChecker.Call(filter.SearchText, ""))
                    {
                        try
                        {
                            IEnumerable<DataGridViewRow> rows = Enumerable.Cast<DataGridViewRow>(SelfHolder30.Invoke(resultGrid));
                            if (rowFilter == null)
                            {
                                rowFilter = new Func<DataGridViewRow, bool>(filter.MatchesRow);
                            }
                            // First throws InvalidOperationException when no row passes rowFilter,
                            // which sends control to the catch below.
                            matchRow = Enumerable.First<DataGridViewRow>(Enumerable.Where<DataGridViewRow>(rows, rowFilter));
                            rowIndex = SelfHolder83.Invoke(matchRow);
                            InstanceHolder43.Invoke(SelfHolder782.Invoke(SelfHolder30.Invoke(resultGrid), rowIndex), Constants.GetResourceId(42924) != 0);
                            PageStateSetter.Invoke(Loader, rowIndex);
                            GridRowSelector.Invoke(resultGrid, rowIndex);
                            if (EmptyChecker.Call(ControlText.Invoke(filterTextBox), ""))
                            {
                                IsDirty = Constants.GetResourceId(42928) != 0;
                                SingletonHolder36.Invoke(filterTextBox, InstanceHolder55.Call());
                                // Single quotes in the text box text are doubled so they stay
                                // inside a single-quoted literal once formatted into the message.
                                message = ExplorerSlot15.Call(ResourceStrings.GetKey(73476), filter.SearchText, ControlText.Invoke(filterTextBox).Replace("'", "''"));
                                SharedHolder103.Invoke(Bindings, message);
                            }
                            else
                            {
                                // This branch drops the matched row: rowIndex is reset and
                                // reselected, and the text sent is built from the same key 73507
                                // as in the failure path.
                                IsDirty = Constants.GetResourceId(42932) != 0;
                                SingletonHolder36.Invoke(filterTextBox, ChannelHolder.Call());
                                notFound = ExplorerSlot114.Call(ResourceStrings.GetKey(73507), filter.SearchText);
                                rowIndex = Constants.GetResourceId(42936);
                                InstanceHolder43.Invoke(SelfHolder782.Invoke(SelfHolder30.Invoke(resultGrid), rowIndex), Constants.GetResourceId(42940) != 0);
                                PageStateSetter.Invoke(Loader, rowIndex);
                                GridRowSelector.Invoke(resultGrid, rowIndex);
                                SharedHolder103.Invoke(Bindings, notFound);
                            }
                        }
                        catch (Exception)
                        {
                            // This follows the else branch step for step, but also calls ErrorLog
                            // with logFirstButton before resetting the selection.
                            IsDirty = Constants.GetResourceId(42944) != 0;
                            SingletonHolder36.Invoke(filterTextBox, FailureValueFactory.Call());
                            ErrorLog.Invoke(logFirstButton);
                            failMessage = ExplorerSlot114.Call(ResourceStrings.GetKey(73507), filter.SearchText);
                            rowIndex = Constants.GetResourceId(42948);
                            InstanceHolder43.Invoke(SelfHolder782.Invoke(SelfHolder30.Invoke(resultGrid), rowIndex), Constants.GetResourceId(42952) != 0);
                            PageStateSetter.Invoke(Loader, rowIndex);
                            GridRowSelector.Invoke(resultGrid, rowIndex);
                            SharedHolder103.Invoke(Bindings, failMessage);
                        }
                        // This runs after either outcome of the inner try: it passes resultGrid
                        // and a value built from two constants to the cell-click handler, then
                        // calls SelfHolder372 on the text box.
                        OnResultCellClick(resultGrid, SharedInstanceHolder087.Call(Constants.GetResourceId(42956), Constants.GetResourceId(42960)));
                        SelfHolder372.Invoke(filterTextBox);
                    }
                }
            }
            catch (Exception)
            {
                // Only the resource text for key 73534 is shown; the caught exception itself is
                // discarded.
                MessageBoxer.Call(ResourceStrings.GetKey(73534));
            }
        }
    }
}
