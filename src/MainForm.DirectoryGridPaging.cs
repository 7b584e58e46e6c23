/*
 * Two event handlers on the main form adjust the result grid and the filter box, reading paging
 * state from Loader through delegate fields. ProcessPageChange moves the grid selection and
 * Bindings to a row computed from the page start, PageSize and Holder1352. RefreshPageText updates
 * filterTextBox and then runs the search handler.
 */
using System;
using System.Windows.Forms;

namespace App
{
        public sealed partial class MainForm : Form
        {
                /// <summary>
                /// The first branch returns early, so the second branch is tested only when the
                /// page end is not below the grid's record count.
                /// </summary>
                private void ProcessPageChange(object sender, EventArgs e)
                {
                        // The test is strict: a page ending exactly at the count falls through to
                        // the second branch.
                        if (CurrentPageGetter.Invoke(Loader) + Loader.PageSize <
                            RecordFile.Invoke(SelfHolder30.Invoke(resultGrid)))
                        {
                                // rowIndex goes straight to GridRowSelector, while the
                                // InstanceHolder43 and Bindings calls each add Holder1352 back and
                                // subtract their own offset.
                                int rowIndex = CurrentPageGetter.Invoke(Loader) + Loader.PageSize -
                                               Holder1352.Invoke(Loader) + Constants.GetResourceId(42744);

                                InstanceHolder43.Invoke(SelfHolder782.Invoke(SelfHolder30.Invoke(resultGrid),
                                       rowIndex + Holder1352.Invoke(Loader) - Constants.GetResourceId(42748)),
                                       Constants.GetResourceId(42752) != 0);

                                GridRowSelector.Invoke(resultGrid, rowIndex);

                                ComponentHolder058.Invoke(Bindings,
                                       rowIndex + Holder1352.Invoke(Loader) - Constants.GetResourceId(42756));

                                // Returning here keeps the second branch from moving the selection
                                // a second time.
                                return;
                        }

                        if (ShaderBinding.Invoke(Loader) + Constants.GetResourceId(42760) ==
                            DockHolder.Invoke(Loader) - Constants.GetResourceId(42764))
                        {
                                int maxIndex =
                                        RecordFile.Invoke(SelfHolder30.Invoke(resultGrid)) -
                                        (CurrentPageGetter.Invoke(Loader) +
                                         Constants.GetResourceId(42768)) -
                                        (Loader.PageSize - Holder1352.Invoke(Loader) -
                                         Constants.GetResourceId(42772));

                                // When Holder1352 plus an offset passes maxIndex, the selection
                                // falls back to the page start.
                                if (Holder1352.Invoke(Loader) + Constants.GetResourceId(42776) > maxIndex)
                                {
                                        GridRowSelector.Invoke(resultGrid,
                                               CurrentPageGetter.Invoke(Loader));

                                        // The click handler is called directly with constructed
                                        // arguments, so it runs just as a user click on that row
                                        // would.
                                        OnResultCellClick(resultGrid,
                                                SharedInstanceHolder087.Create(Constants.GetResourceId(42780),
                                                        CurrentPageGetter.Invoke(Loader)));

                                        ComponentHolder058
                                                .Invoke(Bindings,
                                                        CurrentPageGetter.Invoke(Loader));
                                }
                        }
                }

                private void RefreshPageText(object sender, EventArgs e)
                {
                        // This update runs before OnSearchRequested, which receives filterTextBox
                        // as its sender and the original event arguments.
                        StreamFork.Invoke(filterTextBox,
                               ExplorerSlot114.Create(ResourceStrings.GetKey(73425), SortColumn));

                        OnSearchRequested(filterTextBox, e);
                }
        }
}
