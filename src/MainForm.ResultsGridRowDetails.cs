/*
 * Responds to a click in resultsGrid3 by updating the paging state on Loader, the paging and
 * search controls, and a text panel that describes the clicked row. HandleCellClick first works
 * out page figures from the grid's row count and Loader.PageSize. It then sets the navigation,
 * search and action controls from those figures and the row count. Next it builds the row text in
 * the details builder in two passes over the columns, adding date, time zone and GetWmiValues text
 * for some columns. The pageSelector text can add a line or replace the whole text before it goes
 * into ResultBox and is highlighted.
 */
using System;
using System.Windows.Forms;

namespace App
{
    public sealed partial class MainForm : Form
    {
        /// <summary>
        /// Click handler for resultsGrid3. Every state change happens inside the guard below, so a
        /// click that fails the guard changes nothing, not even manualApplyButton.
        /// </summary>
        private void HandleCellClick(object sender, DataGridViewCellEventArgs cellArgs)
        {
            // This starting value is overwritten before either column loop reads it.
            int firstColumn = Constants.GetResourceId(38136);
            // Collects the row description. Lines are appended to it, it may be cleared at 140,
            // and its text is finally written into ResultBox at 157.
            var details = ExplorerSlot121.Call();
            // Proceeds only when Holder21's reading of the grid, for the given element states,
            // exceeds a configured threshold.
            if (Holder21.Invoke(resultsGrid3, (DataGridViewElementStates)Constants.GetResourceId(38140)) > Constants.GetResourceId(38144))
            {
                // The clicked row index is captured once and used for every cell lookup. The
                // paging calls below read it again from cellArgs.
                int rowIndex = SharedInstanceHolder034.Invoke(cellArgs);
                PageStateSetter.Invoke(Loader, SharedInstanceHolder034.Invoke(cellArgs));
                int rowCount = RecordFile.Invoke(SelfHolder30.Invoke(resultsGrid3));
                try
                {
                    // Stores the whole-page quotient. For example, 45 rows with a PageSize of 20
                    // gives 2 here and a remainder of 5 on the next line.
                    ComponentHolder135.Invoke(Loader, rowCount / Loader.PageSize);
                    // Stores either DockHolder's current reading or that reading plus a configured
                    // step, depending on whether the remainder exceeds a threshold. This call
                    // reads DockHolder after the call above.
                    ComponentHolder135.Invoke(Loader, rowCount % Loader.PageSize > Constants.GetResourceId(38148) ? DockHolder.Invoke(Loader) + Constants.GetResourceId(38152) : DockHolder.Invoke(Loader));
                    // Checks whether the clicked row, plus an offset, falls within the last
                    // PageSize rows. Such rows are given the position derived from DockHolder; any
                    // other row gets its index divided by a constant.
                    if (SharedInstanceHolder034.Invoke(cellArgs) + Constants.GetResourceId(38156) >= rowCount - Loader.PageSize + Constants.GetResourceId(38160))
                    {
                        SingletonHolder109.Invoke(Loader, DockHolder.Invoke(Loader) - Constants.GetResourceId(38164));
                    }
                    else
                    {
                        SingletonHolder109.Invoke(Loader, SharedInstanceHolder034.Invoke(cellArgs) / Constants.GetResourceId(38168));
                    }
                    // The label is formatted from a resource pattern with two Loader readings:
                    // ShaderBinding plus a constant, and DockHolder.
                    StatusTextSetter.Invoke(manualTotalLabel, ExplorerSlot15.Call(ResourceStrings.GetKey(73825), ShaderBinding.Invoke(Loader) + Constants.GetResourceId(38172), DockHolder.Invoke(Loader)));
                    SharedInstanceHolder018.Invoke(Loader, CurrentPageGetter.Invoke(Loader) + Constants.GetResourceId(38176) - GridLines.Invoke(resultsGrid3));
                    // Each control state below chooses between two configured integers and turns
                    // the result into a bool by comparing with zero. Here the choice depends on
                    // whether ShaderBinding is zero.
                    SelfHolder1022.Invoke(manualNextButton, (ShaderBinding.Invoke(Loader) == 0 ? Constants.GetResourceId(38184) : Constants.GetResourceId(38180)) != 0);
                    // The choice depends on whether ShaderBinding plus a step reaches DockHolder.
                    SelfHolder1022.Invoke(manualLastButton, (ShaderBinding.Invoke(Loader) + Constants.GetResourceId(38188) >= DockHolder.Invoke(Loader) ? Constants.GetResourceId(38196) : Constants.GetResourceId(38192)) != 0);
                    SelfHolder1022.Invoke(manualSearchTextBox, (rowCount > Constants.GetResourceId(38200) ? Constants.GetResourceId(38208) : Constants.GetResourceId(38204)) != 0);
                    // Picks one of three values. Above the row threshold, IsDirty decides between
                    // the first two; otherwise ByteRegistry's value is used.
                    SingletonHolder36.Invoke(manualSearchTextBox, rowCount > Constants.GetResourceId(38212)
                        ? IsDirty
                            ? InstanceHolder55.Call()
                            : ChannelHolder.Call()
                        : ByteRegistry.Call());
                    // When IsDirty is false and the search box text equals the empty string, the
                    // box gets SelfHolder1042's value instead.
                    if (!IsDirty)
                    {
                        if (EmptyChecker.Call(ControlText.Invoke(manualSearchTextBox), ""))
                        {
                            SingletonHolder36.Invoke(manualSearchTextBox, SelfHolder1042.Call());
                        }
                    }
                    // The five controls below all follow the same rowCount comparison pattern,
                    // each with its own constants.
                    ControlEnabler.Invoke(manualShowHintsCheckBox, (rowCount > Constants.GetResourceId(38216) ? Constants.GetResourceId(38224) : Constants.GetResourceId(38220)) != 0);
                    ControlEnabler.Invoke(fifthButtonD, (rowCount > Constants.GetResourceId(38228) ? Constants.GetResourceId(38236) : Constants.GetResourceId(38232)) != 0);
                    ControlEnabler.Invoke(fifthButtonC, (rowCount > Constants.GetResourceId(38240) ? Constants.GetResourceId(38248) : Constants.GetResourceId(38244)) != 0);
                    ControlEnabler.Invoke(fifthButtonB, (rowCount > Constants.GetResourceId(38252) ? Constants.GetResourceId(38260) : Constants.GetResourceId(38256)) != 0);
                    ControlEnabler.Invoke(fifthButtonA, (rowCount > Constants.GetResourceId(38264) ? Constants.GetResourceId(38272) : Constants.GetResourceId(38268)) != 0);
                    int columnCount = RowCountGetter.Invoke(resultsGrid3);
                    // labelWidth starts at a configured value and only grows. The first loop
                    // raises it to the longest label, so the second loop can pad every label to
                    // the same width.
                    int labelWidth = Constants.GetResourceId(38276);
                    string label = "";
                    // The starting column for both loops depends on whether one column's property
                    // text equals a resource key.
                    firstColumn = ExplorerSlot110.Call(BlockPool.Invoke(StaticHolder058.Invoke(RowAccessor.Invoke(InstanceHolder121.Invoke(resultsGrid3), Constants.GetResourceId(38280)))), ResourceStrings.GetKey(3070)) ? Constants.GetResourceId(38288) : Constants.GetResourceId(38284);
                    for (int column = firstColumn; column < columnCount; column += Constants.GetResourceId(38304))
                    {
                        string headerText = ColumnHeaderText.Invoke(RowAccessor.Invoke(InstanceHolder121.Invoke(resultsGrid3), column));
                        char[] separators = Converter2.Create(Constants.GetResourceId(38292));
                        separators[Constants.GetResourceId(38296)] = (char)Constants.GetResourceId(38300);
                        label = System.Linq.Enumerable.First<string>(SingletonHolder60.Invoke(headerText, separators));
                        if (StaticHolder043.Invoke(label) > labelWidth)
                        {
                            labelWidth = StaticHolder043.Invoke(label);
                        }
                    }
                    for (int column = firstColumn; column < columnCount; column += Constants.GetResourceId(38332))
                    {
                        // A null cell value produces no line at 121. Its column is skipped in the
                        // output, though its header was still measured above.
                        object value = TextEncoder.Invoke(CellGetter.Invoke(resultsGrid3, column, rowIndex));
                        if (value != null)
                        {
                            // Values whose DrawerPlinth type matches the given type are reparsed
                            // as dates and reformatted with a resource pattern. On
                            // ArgumentOutOfRangeException or UnauthorizedAccessException the value
                            // becomes empty text.
                            if (InstanceHolder005.Call(DrawerPlinth.Invoke(value), QueueHolder.Call(NumberTypeInfo.Get())))
                            {
                                try
                                {
                                    var timestamp = DateParser2.Call(BlockPool.Invoke(value));
                                    value = InstanceHolder054.Call(ref timestamp, ResourceStrings.GetKey(106));
                                }
                                catch (ArgumentOutOfRangeException)
                                {
                                    value = "";
                                }
                                catch (UnauthorizedAccessException)
                                {
                                    value = "";
                                }
                            }
                            // For three named columns, the value becomes a formatted string
                            // holding the local text, the time zone name and the UTC text. If
                            // parsing or formatting fails, the empty catch keeps the value as it
                            // was, including empty text set above.
                            if (ExplorerSlot110.Call(BlockPool.Invoke(StaticHolder058.Invoke(RowAccessor.Invoke(InstanceHolder121.Invoke(resultsGrid3), column))), ResourceStrings.GetKey(112910)) || (ExplorerSlot110.Call(BlockPool.Invoke(StaticHolder058.Invoke(RowAccessor.Invoke(InstanceHolder121.Invoke(resultsGrid3), column))), ResourceStrings.GetKey(112941)) || ExplorerSlot110.Call(BlockPool.Invoke(StaticHolder058.Invoke(RowAccessor.Invoke(InstanceHolder121.Invoke(resultsGrid3), column))), ResourceStrings.GetKey(112970))))
                            {
                                try
                                {
                                    var localTime = DateParser2.Call(BlockPool.Invoke(value));
                                    var localText = InstanceHolder054.Call(ref localTime, ResourceStrings.GetKey(106));
                                    var utcTime = UtcConverter.Call(ref localTime);
                                    var utcText = InstanceHolder054.Call(ref utcTime, ResourceStrings.GetKey(106));
                                    value = StringFormatter2.Call(ResourceStrings.GetKey(134938), localText, GetTimeZoneName(localTime), utcText);
                                }
                                catch (Exception)
                                {
                                }
                            }
                            if (ExplorerSlot110.Call(BlockPool.Invoke(StaticHolder058.Invoke(RowAccessor.Invoke(InstanceHolder121.Invoke(resultsGrid3), column))), ResourceStrings.GetKey(9518)))
                            {
                                // Applies only when this column matches one key and a second,
                                // fixed column matches another. GetWmiValues is then queried with
                                // text from that fixed column in the same row, and the result is
                                // joined to the raw value. Any failure keeps the original value.
                                if (ExplorerSlot110.Call(BlockPool.Invoke(StaticHolder058.Invoke(RowAccessor.Invoke(InstanceHolder121.Invoke(resultsGrid3), Constants.GetResourceId(38308)))), ResourceStrings.GetKey(98740)))
                                {
                                    try
                                    {
                                        var rawValue = BlockPool.Invoke(value);
                                        var wmiText = GetWmiValues(BlockPool.Invoke(TextEncoder.Invoke(CellGetter.Invoke(resultsGrid3, Constants.GetResourceId(38312), rowIndex))), (uint)Constants.GetResourceId(38316));
                                        value = ExplorerSlot15.Call(ResourceStrings.GetKey(134973), rawValue, wmiText);
                                    }
                                    catch
                                    {
                                    }
                                }
                            }
                            // The line format is rebuilt for each cell from the negated
                            // labelWidth, so every label is padded to the widest one.
                            string lineFormat = StringFormatter.Call(ResourceStrings.GetKey(3591), -labelWidth, ResourceStrings.GetKey(74100));
                            string header = ColumnHeaderText.Invoke(RowAccessor.Invoke(InstanceHolder121.Invoke(resultsGrid3), column));
                            char[] headerSeparators = Converter2.Create(Constants.GetResourceId(38320));
                            headerSeparators[Constants.GetResourceId(38324)] = (char)Constants.GetResourceId(38328);
                            StringBuilderAppender.Invoke(details, StaticHolder123.Call(ExplorerSlot15.Call(lineFormat, System.Linq.Enumerable.First<string>(SingletonHolder60.Invoke(header, headerSeparators)), value), NewLineProvider.Call()));
                        }
                    }
                    // For one pageSelector choice, a line built from a GetWmiValues lookup is
                    // appended with a blank line before it. A failure adds nothing.
                    if (ExplorerSlot110.Call(ComponentHolder111.Invoke(pageSelector), ResourceStrings.GetKey(96341)))
                    {
                        if (ExplorerSlot110.Call(BlockPool.Invoke(StaticHolder058.Invoke(RowAccessor.Invoke(InstanceHolder121.Invoke(resultsGrid3), Constants.GetResourceId(38336)))), ResourceStrings.GetKey(98675)))
                        {
                            try
                            {
                                var extraText = GetWmiValues(BlockPool.Invoke(TextEncoder.Invoke(CellGetter.Invoke(resultsGrid3, Constants.GetResourceId(38340), rowIndex))), (uint)Constants.GetResourceId(38344));
                                StringBuilderAppender.Invoke(details, Aligner.Call(NewLineProvider.Call(), ExplorerSlot15.Call(StringFormatter.Call(ResourceStrings.GetKey(3591), -labelWidth, ResourceStrings.GetKey(74100)), ResourceStrings.GetKey(135074), extraText), NewLineProvider.Call()));
                            }
                            catch
                            {
                            }
                        }
                    }
                    // For the six listed pageSelector choices, the column lines built above are
                    // discarded. The text becomes a prefix plus one named field of the clicked
                    // row's data item, passed through ZoneMarker with a three-entry character
                    // array.
                    if (ExplorerSlot110.Call(ComponentHolder111.Invoke(pageSelector), ResourceStrings.GetKey(95571)) || (ExplorerSlot110.Call(ComponentHolder111.Invoke(pageSelector), ResourceStrings.GetKey(95911)) || (ExplorerSlot110.Call(ComponentHolder111.Invoke(pageSelector), ResourceStrings.GetKey(96214)) || (ExplorerSlot110.Call(ComponentHolder111.Invoke(pageSelector), ResourceStrings.GetKey(97047)) || (ExplorerSlot110.Call(ComponentHolder111.Invoke(pageSelector), ResourceStrings.GetKey(95650)) || ExplorerSlot110.Call(ComponentHolder111.Invoke(pageSelector), ResourceStrings.GetKey(95335)))))))
                    {
                        BuilderClearer.Invoke(details);
                        InstanceHolder24.Invoke(ResultBox, Constants.GetResourceId(38348) != 0);
                        string prefix = ResourceStrings.GetKey(2774);
                        string cellText = BlockPool.Invoke(TextEncoder.Invoke(CellAccessor.Invoke(DocumentLens.Invoke(SelfHolder782.Invoke(SelfHolder30.Invoke(resultsGrid3), SharedInstanceHolder034.Invoke(cellArgs))), ResourceStrings.GetKey(10934))));
                        char[] trimChars = Converter2.Create(Constants.GetResourceId(38352));
                        trimChars[Constants.GetResourceId(38356)] = (char)Constants.GetResourceId(38360);
                        trimChars[Constants.GetResourceId(38364)] = (char)Constants.GetResourceId(38368);
                        trimChars[Constants.GetResourceId(38372)] = (char)Constants.GetResourceId(38376);
                        StringBuilderAppender.Invoke(details, StaticHolder123.Call(ExplorerSlot114.Call(prefix, ZoneMarker.Invoke(cellText, trimChars)), NewLineProvider.Call()));
                    }
                    else
                    {
                        InstanceHolder24.Invoke(ResultBox, Constants.GetResourceId(38380) != 0);
                    }
                    // ControlEnabler is called on ResultBox before and after its colour, font,
                    // text and highlighting are set, each time with a configured flag.
                    ControlEnabler.Invoke(ResultBox, Constants.GetResourceId(38384) != 0);
                    SelfHolder88.Invoke(ResultBox, HighlightColor);
                    Holder1132.Invoke(ResultBox, SelfHolder392.Call());
                    ControlTextSetter.Invoke(ResultBox, BlockPool.Invoke(details));
                    if (ExplorerSlot110.Call(ComponentHolder111.Invoke(pageSelector), ResourceStrings.GetKey(96179)) || ExplorerSlot110.Call(ComponentHolder111.Invoke(pageSelector), ResourceStrings.GetKey(96341)))
                    {
                        // For two pageSelector choices, matches of two resource patterns are
                        // highlighted in the text just written.
                        LicenseManager.HighlightMatches(ResultBox, ResourceStrings.GetKey(135095), ExplorerSlot106.Call(), Constants.GetResourceId(38388) != 0, Constants.GetResourceId(38392) != 0);
                        LicenseManager.HighlightMatches(ResultBox, ResourceStrings.GetKey(135156), ExplorerSlot106.Call(), Constants.GetResourceId(38396) != 0, Constants.GetResourceId(38400) != 0);
                    }
                    ControlEnabler.Invoke(ResultBox, Constants.GetResourceId(38404) != 0);
                }
                catch (SystemException ex)
                {
                    MessageBoxer.Call(BlockPool.Invoke(ex));
                }
                // Runs whether the try block completed or failed with a caught SystemException.
                ControlEnabler.Invoke(manualApplyButton, Constants.GetResourceId(38408) != 0);
            }
        }
    }
}
