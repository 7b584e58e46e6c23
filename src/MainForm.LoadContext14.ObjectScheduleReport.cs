/*
 * Builds a text report into the shared Buffer from the results of a WMI query. For each returned
 * object it writes plain fields, translates numeric codes to text, and formats three dates with a
 * converted time next to the original. It also walks two array properties and describes each
 * element by its class name. When IsRunning is set, it lists the members of related directory
 * groups. Cancellation is polled between stages, and each stopping point returns its own
 * resource-id lookup. Every exception the guarded stages don't catch lands in one outer catch and
 * falls through to the same final return as a normal finish.
 */
using System;
using System.Text;
using System.Windows.Forms;

namespace App
{
    public sealed partial class MainForm : Form
    {
        private sealed partial class LoadContext14
        {
            /// <summary>
            /// Returns an int taken from Constants.GetResourceId. A caller can tell a cancelled run
            /// from a finished one only by the lookup id each exit uses: 101800, 101808, 101812,
            /// 101820, 101912 and 101920 mark early exits, and 101928 marks the end. The report
            /// text builds up in Buffer as a side effect, so an early exit leaves Buffer holding
            /// whatever was appended before that point.
            /// </summary>
            public int BuildReport()
            {
                // This outer try has a bare catch(Exception) at the end. Any exception not handled
                // further in, such as a failed property read on an item's plain fields, stops the
                // whole report silently and reaches the same final return as a finished run.
                try
                {
                    // Each cancellation checkpoint works the same way. First it polls the flag.
                    // Then it calls the throwing check and turns the resulting
                    // OperationCanceledException straight into a return value, so cancellation
                    // never reaches the outer catch.
                    if (DispatchRoot.IsCancellationRequested(ref Cancellation))
                    {
                        try
                        {
                            CancelThrow.ThrowIfCancellationRequested(ref Cancellation);
                        }
                        catch (OperationCanceledException)
                        {
                            return Constants.GetResourceId(101800);
                        }
                    }

                    // LimitHolder is reset to an empty string before the query runs, so state left
                    // over from an earlier run can't affect this one.
                    LimitHolder.Set("");
                    // Runs the main query using the Prefix, Suffix and Title fields. The fourth
                    // argument is a bool that is true when resource id 101804 is non-zero.
                    var items = LicenseManager.QueryWmi(Prefix, Suffix, Title, Constants.GetResourceId(101804) != 0);
                    // This second checkpoint catches a cancellation requested while the query was
                    // running, before any report text is written.
                    if (DispatchRoot.IsCancellationRequested(ref Cancellation))
                    {
                        try
                        {
                            CancelThrow.ThrowIfCancellationRequested(ref Cancellation);
                        }
                        catch (OperationCanceledException)
                        {
                            return Constants.GetResourceId(101808);
                        }
                    }

                    // A null result ends the report with its own return code, before LineCount is
                    // set and before anything is appended to Buffer.
                    if (items == null)
                    {
                        return Constants.GetResourceId(101812);
                    }

                    // LineCount is a field rather than a local, so the item count stays readable
                    // outside this method after the report runs.
                    LineCount = YieldPolicy.GetCount(items);
                    // When the count is above the threshold from resource id 101816, one formatted
                    // log line is written at the top of the report. It appears only once, not once
                    // per item.
                    if (LineCount > Constants.GetResourceId(101816))
                    {
                        StringBuilderAppender.Append(Buffer, AppSettings.FormatLogLine(ResourceStrings.GetKey(409233)));
                    }

                    // The enumerator is disposed in the matching finally block. That also covers
                    // the early returns on cancellation made inside the loop.
                    var itemEnumerator = CursorHolder.GetEnumerator(items);
                    try
                    {
                        // Each pass of this loop writes one complete block to Buffer for one query
                        // result: plain fields, decoded codes, dates, the related values, the
                        // array-driven sections and the result code.
                        while (EnumeratorCursor.MoveNext(itemEnumerator))
                        {
                            // Each current element is cast to a management object before its
                            // properties are read, and every later PropertyReader call in this
                            // pass uses it.
                            var item = ManagementObjectCast.CastToManagementObject(StaticHolder040.GetCurrent(itemEnumerator));
                            // This checkpoint runs once per item, before the item writes anything.
                            // A cancelled run therefore never leaves a block half written at this
                            // stage.
                            if (DispatchRoot.IsCancellationRequested(ref Cancellation))
                            {
                                try
                                {
                                    CancelThrow.ThrowIfCancellationRequested(ref Cancellation);
                                }
                                catch (OperationCanceledException)
                                {
                                    return Constants.GetResourceId(101820);
                                }
                            }

                            // This line passes the raw property value to Concat without converting
                            // it to a string first. A null value produces only the label.
                            StringBuilderAppender.Append(Buffer, StaticHolder123.Concat(ExplorerSlot114.Concat(ResourceStrings.GetKey(409274), PropertyReader.GetValue(item, ResourceStrings.GetKey(10902))), NewLineProvider.Get()));
                            // The value of property 98740 is kept in the Footer field, not a
                            // local, because it is read again further down as the argument to
                            // Owner.GetWmiValues.
                            Footer = BlockPool.AsString(PropertyReader.GetValue(item, ResourceStrings.GetKey(98740)));
                            StringBuilderAppender.Append(Buffer, Aligner.Concat(ExplorerSlot114.Concat(ResourceStrings.GetKey(409329), Footer), NewLineProvider.Get(), NewLineProvider.Get()));
                            // The text from key 2612 is the fallback. Any stateCode outside 0
                            // through 8 keeps it. For example, a stateCode of 3 selects key
                            // 408850, while 9 or -1 prints the 2612 text.
                            string stateText = ResourceStrings.GetKey(2612);
                            int stateCode = PropertyBin.ToInt32(PropertyReader.GetValue(item, ResourceStrings.GetKey(408791)));
                            // The switch maps each code from 0 to 8 to its own resource key. There
                            // is no default branch, because the fallback was already assigned on
                            // the line above.
                            switch (stateCode)
                            {
                                case 0:
                                    stateText = ResourceStrings.GetKey(2603);
                                    break;
                                case 1:
                                    stateText = ResourceStrings.GetKey(408818);
                                    break;
                                case 2:
                                    stateText = ResourceStrings.GetKey(408829);
                                    break;
                                case 3:
                                    stateText = ResourceStrings.GetKey(408850);
                                    break;
                                case 4:
                                    stateText = ResourceStrings.GetKey(408863);
                                    break;
                                case 5:
                                    stateText = ResourceStrings.GetKey(408884);
                                    break;
                                case 6:
                                    stateText = ResourceStrings.GetKey(408917);
                                    break;
                                case 7:
                                    stateText = ResourceStrings.GetKey(408934);
                                    break;
                                case 8:
                                    stateText = ResourceStrings.GetKey(408967);
                                    break;
                            }

                            // Like stateText, kindText starts from the key 2612 fallback. Only
                            // codes 0, 1 and 2 replace it, so a kindCode of 5 prints the fallback
                            // text.
                            string kindText = ResourceStrings.GetKey(2612);
                            int kindCode = PropertyBin.ToInt32(PropertyReader.GetValue(item, ResourceStrings.GetKey(112881)));
                            switch (kindCode)
                            {
                                case 0:
                                    kindText = ResourceStrings.GetKey(36927);
                                    break;
                                case 1:
                                    kindText = ResourceStrings.GetKey(33297);
                                    break;
                                case 2:
                                    kindText = ResourceStrings.GetKey(97286);
                                    break;
                            }

                            // The decoded state line is followed by two line breaks and the kind
                            // line by one, so the state line ends its own paragraph in the report.
                            StringBuilderAppender.Append(Buffer, Aligner.Concat(ExplorerSlot114.Concat(ResourceStrings.GetKey(409384), stateText), NewLineProvider.Get(), NewLineProvider.Get()));
                            StringBuilderAppender.Append(Buffer, StaticHolder123.Concat(ExplorerSlot114.Concat(ResourceStrings.GetKey(409439), kindText), NewLineProvider.Get()));
                            StringBuilderAppender.Append(Buffer, StaticHolder123.Concat(ExplorerSlot114.Concat(ResourceStrings.GetKey(409494), PropertyReader.GetValue(item, ResourceStrings.GetKey(113011))), NewLineProvider.Get()));
                            StringBuilderAppender.Append(Buffer, StaticHolder123.Concat(ExplorerSlot114.Concat(ResourceStrings.GetKey(409549), PropertyBin.ToInt32(PropertyReader.GetValue(item, ResourceStrings.GetKey(113054)))), NewLineProvider.Get()));
                            StringBuilderAppender.Append(Buffer, Aligner.Concat(ExplorerSlot114.Concat(ResourceStrings.GetKey(409610), PropertyBin.ToInt32(PropertyReader.GetValue(item, ResourceStrings.GetKey(113077)))), NewLineProvider.Get(), NewLineProvider.Get()));
                            StringBuilderAppender.Append(Buffer, Aligner.Concat(ExplorerSlot114.Concat(ResourceStrings.GetKey(409671), PropertyReader.GetValue(item, ResourceStrings.GetKey(62335))), NewLineProvider.Get(), NewLineProvider.Get()));
                            // dateText starts empty. If the property is null or the conversion
                            // throws, the label still prints, followed by nothing.
                            string dateText = "";
                            try
                            {
                                // The null check stops ToDateTime from being given an absent
                                // value. Any other conversion or formatting failure is swallowed
                                // by the empty catch below.
                                if (PropertyReader.GetValue(item, ResourceStrings.GetKey(112910)) != null)
                                {
                                    // The property value is turned into a string and then into a
                                    // DateTime. The same pattern appears in the other two date
                                    // blocks and in the trigger section.
                                    var date = InstanceHolder1072.ToDateTime(BlockPool.AsString(PropertyReader.GetValue(item, ResourceStrings.GetKey(112910))));
                                    var originalText = InstanceHolder054.Format(ref date, ResourceStrings.GetKey(106));
                                    // SlotGauge.Convert takes the date by ref and returns a second
                                    // value. The report shows the converted time first and the
                                    // original time last.
                                    var convertedDate = SlotGauge.Convert(ref date);
                                    var convertedText = InstanceHolder054.Format(ref convertedDate, ResourceStrings.GetKey(106));
                                    // This line fills format 134938 with three values in order:
                                    // the converted time text, the time zone name from Owner for
                                    // the converted date, and the original time text. Convert is
                                    // called again here rather than reusing convertedDate.
                                    dateText = StringFormatter2.Format(ResourceStrings.GetKey(134938), convertedText, Owner.GetTimeZoneName(SlotGauge.Convert(ref date)), originalText);
                                }
                            }
                            catch
                            {
                            }

                            // The label for this date is appended whether or not the date block
                            // succeeded, so every item has the same set of date lines.
                            StringBuilderAppender.Append(Buffer, StaticHolder123.Concat(ExplorerSlot114.Concat(ResourceStrings.GetKey(409726), dateText), NewLineProvider.Get()));
                            // dateText is reset before each date block. Without the reset, a
                            // failed conversion would print the previous date under the next
                            // label.
                            dateText = "";
                            try
                            {
                                if (PropertyReader.GetValue(item, ResourceStrings.GetKey(112941)) != null)
                                {
                                    var date = InstanceHolder1072.ToDateTime(BlockPool.AsString(PropertyReader.GetValue(item, ResourceStrings.GetKey(112941))));
                                    var originalText = InstanceHolder054.Format(ref date, ResourceStrings.GetKey(106));
                                    var convertedDate = SlotGauge.Convert(ref date);
                                    var convertedText = InstanceHolder054.Format(ref convertedDate, ResourceStrings.GetKey(106));
                                    dateText = StringFormatter2.Format(ResourceStrings.GetKey(134938), convertedText, Owner.GetTimeZoneName(SlotGauge.Convert(ref date)), originalText);
                                }
                            }
                            catch
                            {
                            }

                            StringBuilderAppender.Append(Buffer, StaticHolder123.Concat(ExplorerSlot114.Concat(ResourceStrings.GetKey(409781), dateText), NewLineProvider.Get()));
                            // The third date block follows the same steps, reading property
                            // 112970.
                            dateText = "";
                            try
                            {
                                if (PropertyReader.GetValue(item, ResourceStrings.GetKey(112970)) != null)
                                {
                                    var date = InstanceHolder1072.ToDateTime(BlockPool.AsString(PropertyReader.GetValue(item, ResourceStrings.GetKey(112970))));
                                    var originalText = InstanceHolder054.Format(ref date, ResourceStrings.GetKey(106));
                                    var convertedDate = SlotGauge.Convert(ref date);
                                    var convertedText = InstanceHolder054.Format(ref convertedDate, ResourceStrings.GetKey(106));
                                    dateText = StringFormatter2.Format(ResourceStrings.GetKey(134938), convertedText, Owner.GetTimeZoneName(SlotGauge.Convert(ref date)), originalText);
                                }
                            }
                            catch
                            {
                            }

                            StringBuilderAppender.Append(Buffer, StaticHolder123.Concat(ExplorerSlot114.Concat(ResourceStrings.GetKey(409836), dateText), NewLineProvider.Get()));
                            // Owner.GetWmiValues is given the Footer value saved earlier together
                            // with a uint flag from resource id 101824. Its result is stored in
                            // the Separator field.
                            Separator = Owner.GetWmiValues(Footer, (uint) Constants.GetResourceId(101824));
                            // The related-values line, with a line break on each side, is written
                            // only when Separator is not an empty string. Otherwise nothing is
                            // added between the dates and the array sections.
                            if (EmptyChecker.Differs(Separator, ""))
                            {
                                StringBuilderAppender.Append(Buffer, Aligner.Concat(NewLineProvider.Get(), ExplorerSlot114.Concat(ResourceStrings.GetKey(409891), Separator), NewLineProvider.Get()));
                            }

                            // ObjectGetter.Get is called on the item before its array property is
                            // read. It is called again before the second array section further
                            // down.
                            ObjectGetter.Get(item);
                            // scheduleText is declared once per item, not once per trigger. A
                            // trigger whose class name is null or matches no branch is printed
                            // with the text left by the previous trigger. For the first trigger,
                            // that is the key 409946 default.
                            string scheduleText = ResourceStrings.GetKey(409946);
                            // Any exception in the trigger section is reported in a message box.
                            // The item's block then carries on with the result code, so one bad
                            // trigger skips only the triggers after it.
                            try
                            {
                                // This section is skipped if property 409995 is missing or can't
                                // be cast to an object array. The array is then cast again to
                                // management base objects for indexed access.
                                if (ObjectArrayCast.CastToObjectArray(PropertyReader.GetValue(item, ResourceStrings.GetKey(409995))) != null)
                                {
                                    var triggers = global::ObjectArrayCast.CastToManagementBaseObjectArray(ObjectArrayCast.CastToObjectArray(PropertyReader.GetValue(item, ResourceStrings.GetKey(409995))));
                                    // The start index and step of this loop come from resource ids
                                    // 101828 and 101888, not literals. The bound is checked
                                    // against the array length on every pass.
                                    for (int triggerIndex = Constants.GetResourceId(101828); triggerIndex < ManagementBaseObjectArrayLength.GetManagementBaseObjectArrayLength(triggers); triggerIndex += Constants.GetResourceId(101888))
                                    {
                                        var trigger = triggers[triggerIndex];
                                        // The trigger's class is taken from its class path. That
                                        // class name alone decides which of the five branches
                                        // formats scheduleText.
                                        string triggerClass = Holder69.GetClassName(SelfHolder86.GetClassPath(trigger));
                                        if (triggerClass != null)
                                        {
                                            // In this branch the text is a fixed prefix followed
                                            // by the start date from property 60946, formatted
                                            // with key 106. The same property is read again below
                                            // for the boundary line.
                                            if (ExplorerSlot110.AreEqual(triggerClass, ResourceStrings.GetKey(410026)))
                                            {
                                                string prefixText = ResourceStrings.GetKey(410251);
                                                var startDate = InstanceHolder1072.ToDateTime(BlockPool.AsString(PropertyReader.GetValue(trigger, ResourceStrings.GetKey(60946))));
                                                scheduleText = ExplorerSlot114.Concat(prefixText, InstanceHolder054.Format(ref startDate, ResourceStrings.GetKey(106)));
                                            }
                                            else if (ExplorerSlot110.AreEqual(triggerClass, ResourceStrings.GetKey(410065)))
                                            {
                                                // Three counter properties are tried in order. The
                                                // first non-zero one among 410347 and 410385 is
                                                // used. If both are zero, 410402 is used whatever
                                                // its value. For example, 410347 equal to 0 and
                                                // 410385 equal to 2 formats with 2.
                                                scheduleText = ResourceStrings.GetKey(410316);
                                                if (SharedHolder116.ToUInt32(PropertyReader.GetValue(trigger, ResourceStrings.GetKey(410347))) != 0u)
                                                {
                                                    // Each of these three formats passes the base text,
                                                    // the counter, and one of two texts. The second text
                                                    // is chosen by whether the counter equals a
                                                    // resource-id value: 101832, 101836 or 101840 for
                                                    // the three branches.
                                                    scheduleText = StringFormatter2.Format(ResourceStrings.GetKey(410362), scheduleText, SharedHolder116.ToUInt32(PropertyReader.GetValue(trigger, ResourceStrings.GetKey(410347))), (int) SharedHolder116.ToUInt32(PropertyReader.GetValue(trigger, ResourceStrings.GetKey(410347))) == Constants.GetResourceId(101832) ? ResourceStrings.GetKey(73916) : ResourceStrings.GetKey(73907));
                                                }
                                                else if (SharedHolder116.ToUInt32(PropertyReader.GetValue(trigger, ResourceStrings.GetKey(410385))) != 0u)
                                                {
                                                    scheduleText = StringFormatter2.Format(ResourceStrings.GetKey(410362), scheduleText, SharedHolder116.ToUInt32(PropertyReader.GetValue(trigger, ResourceStrings.GetKey(410385))), (int) SharedHolder116.ToUInt32(PropertyReader.GetValue(trigger, ResourceStrings.GetKey(410385))) == Constants.GetResourceId(101836) ? ResourceStrings.GetKey(393388) : ResourceStrings.GetKey(393377));
                                                }
                                                else
                                                {
                                                    scheduleText = StringFormatter2.Format(ResourceStrings.GetKey(410362), scheduleText, SharedHolder116.ToUInt32(PropertyReader.GetValue(trigger, ResourceStrings.GetKey(410402))), (int) SharedHolder116.ToUInt32(PropertyReader.GetValue(trigger, ResourceStrings.GetKey(410402))) == Constants.GetResourceId(101840) ? ResourceStrings.GetKey(73894) : ResourceStrings.GetKey(73879));
                                                }
                                            }
                                            else if (ExplorerSlot110.AreEqual(triggerClass, ResourceStrings.GetKey(410106)))
                                            {
                                                // dayText stays empty when the day code minus the
                                                // offset from resource id 101844 falls outside 0 to
                                                // 6. The format below then gets an empty day.
                                                string dayText = "";
                                                uint dayCode = SharedHolder116.ToUInt32(PropertyReader.GetValue(trigger, ResourceStrings.GetKey(4954)));
                                                // The switch works on the difference after the cast
                                                // to int. Subtracting the offset lets the seven
                                                // cases be numbered from 0.
                                                switch ((int) dayCode - Constants.GetResourceId(101844))
                                                {
                                                    case 0:
                                                        dayText = ResourceStrings.GetKey(410423);
                                                        break;
                                                    case 1:
                                                        dayText = ResourceStrings.GetKey(410438);
                                                        break;
                                                    case 2:
                                                        dayText = ResourceStrings.GetKey(410453);
                                                        break;
                                                    case 3:
                                                        dayText = ResourceStrings.GetKey(410470);
                                                        break;
                                                    case 4:
                                                        dayText = ResourceStrings.GetKey(410491);
                                                        break;
                                                    case 5:
                                                        dayText = ResourceStrings.GetKey(410510);
                                                        break;
                                                    case 6:
                                                        dayText = ResourceStrings.GetKey(410525);
                                                        break;
                                                }

                                                // Format 410544 gets the count from property 410601,
                                                // one of two texts chosen by comparing that count
                                                // with resource id 101848, and the day text.
                                                scheduleText = StringFormatter2.Format(ResourceStrings.GetKey(410544), SharedHolder116.ToUInt32(PropertyReader.GetValue(trigger, ResourceStrings.GetKey(410601))), (int) SharedHolder116.ToUInt32(PropertyReader.GetValue(trigger, ResourceStrings.GetKey(410601))) == Constants.GetResourceId(101848) ? ResourceStrings.GetKey(410645) : ResourceStrings.GetKey(410634), dayText);
                                            }
                                            else if (ExplorerSlot110.AreEqual(triggerClass, ResourceStrings.GetKey(410143)))
                                            {
                                                // A zero in property 410654 selects the shorter
                                                // format 410671. Any other value selects format
                                                // 410835, which also shows that value as a third
                                                // argument.
                                                if (SharedHolder116.ToUInt32(PropertyReader.GetValue(trigger, ResourceStrings.GetKey(410654))) == 0u)
                                                {
                                                    // Both formats pick their second argument by
                                                    // comparing the 410776 count with a resource-id
                                                    // value: 101852 here and 101856 in the other branch.
                                                    scheduleText = ExplorerSlot15.Format(ResourceStrings.GetKey(410671), SharedHolder116.ToUInt32(PropertyReader.GetValue(trigger, ResourceStrings.GetKey(410776))), (int) SharedHolder116.ToUInt32(PropertyReader.GetValue(trigger, ResourceStrings.GetKey(410776))) == Constants.GetResourceId(101852) ? ResourceStrings.GetKey(410824) : ResourceStrings.GetKey(410811));
                                                }
                                                else
                                                {
                                                    scheduleText = StringFormatter2.Format(ResourceStrings.GetKey(410835), SharedHolder116.ToUInt32(PropertyReader.GetValue(trigger, ResourceStrings.GetKey(410776))), (int) SharedHolder116.ToUInt32(PropertyReader.GetValue(trigger, ResourceStrings.GetKey(410776))) == Constants.GetResourceId(101856) ? ResourceStrings.GetKey(410824) : ResourceStrings.GetKey(410811), SharedHolder116.ToUInt32(PropertyReader.GetValue(trigger, ResourceStrings.GetKey(410654))));
                                                }
                                            }
                                            else if (ExplorerSlot110.AreEqual(triggerClass, ResourceStrings.GetKey(410194)))
                                            {
                                                // This branch reads the same day property, 4954, as
                                                // the earlier day branch. It subtracts the offset
                                                // from resource id 101860 and uses a second set of
                                                // seven keys.
                                                string dayText = "";
                                                uint dayCode = SharedHolder116.ToUInt32(PropertyReader.GetValue(trigger, ResourceStrings.GetKey(4954)));
                                                switch ((int) dayCode - Constants.GetResourceId(101860))
                                                {
                                                    case 0:
                                                        dayText = ResourceStrings.GetKey(140569);
                                                        break;
                                                    case 1:
                                                        dayText = ResourceStrings.GetKey(140582);
                                                        break;
                                                    case 2:
                                                        dayText = ResourceStrings.GetKey(140595);
                                                        break;
                                                    case 3:
                                                        dayText = ResourceStrings.GetKey(140610);
                                                        break;
                                                    case 4:
                                                        dayText = ResourceStrings.GetKey(140629);
                                                        break;
                                                    case 5:
                                                        dayText = ResourceStrings.GetKey(140646);
                                                        break;
                                                    case 6:
                                                        dayText = ResourceStrings.GetKey(140659);
                                                        break;
                                                }

                                                // weekText stays empty for any code outside 0 to 4.
                                                // For example, a code of 7 passes an empty string
                                                // into the format below.
                                                string weekText = "";
                                                uint weekCode = SharedHolder116.ToUInt32(PropertyReader.GetValue(trigger, ResourceStrings.GetKey(410904)));
                                                // The switch works on the uint directly, with no
                                                // offset, unlike the two day switches.
                                                switch (weekCode)
                                                {
                                                    case 0:
                                                        weekText = ResourceStrings.GetKey(410923);
                                                        break;
                                                    case 1:
                                                        weekText = ResourceStrings.GetKey(410932);
                                                        break;
                                                    case 2:
                                                        weekText = ResourceStrings.GetKey(393412);
                                                        break;
                                                    case 3:
                                                        weekText = ResourceStrings.GetKey(410943);
                                                        break;
                                                    case 4:
                                                        weekText = ResourceStrings.GetKey(410954);
                                                        break;
                                                }

                                                // This format takes four arguments. They are packed
                                                // into an array whose size and slot positions all
                                                // come from resource ids. The count, the chosen
                                                // text, the week text and the day text must land in
                                                // the slots that format 410967 expects.
                                                string format = ResourceStrings.GetKey(410967);
                                                object[] formatArgs = ObjectArrayFactory.CreateObjectArray(Constants.GetResourceId(101864));
                                                formatArgs[Constants.GetResourceId(101868)] = SharedHolder116.ToUInt32(PropertyReader.GetValue(trigger, ResourceStrings.GetKey(410776)));
                                                formatArgs[Constants.GetResourceId(101872)] = (int) SharedHolder116.ToUInt32(PropertyReader.GetValue(trigger, ResourceStrings.GetKey(410776))) == Constants.GetResourceId(101876) ? ResourceStrings.GetKey(410824) : ResourceStrings.GetKey(410811);
                                                formatArgs[Constants.GetResourceId(101880)] = weekText;
                                                formatArgs[Constants.GetResourceId(101884)] = dayText;
                                                // The filled array is handed to
                                                // SingletonHolder65.Format together with format
                                                // 410967. That call is made with an array rather
                                                // than with separate arguments.
                                                scheduleText = SingletonHolder65.Format(format, formatArgs);
                                            }
                                        }

                                        // Each trigger starts with a blank line. Then come its
                                        // schedule text, its boundary date and its flag line,
                                        // printed even when no branch matched.
                                        StringBuilderAppender.Append(Buffer, NewLineProvider.Get());
                                        StringBuilderAppender.Append(Buffer, StaticHolder123.Concat(ExplorerSlot114.Concat(ResourceStrings.GetKey(411068), scheduleText), NewLineProvider.Get()));
                                        string boundaryLabel = ResourceStrings.GetKey(411123);
                                        // The boundary date reads property 60946 again, the same
                                        // start-date property used in the first trigger branch. A
                                        // missing or badly formed value throws, and the section's
                                        // catch ends the rest of the trigger loop.
                                        var boundaryDate = InstanceHolder1072.ToDateTime(BlockPool.AsString(PropertyReader.GetValue(trigger, ResourceStrings.GetKey(60946))));
                                        StringBuilderAppender.Append(Buffer, StaticHolder123.Concat(ExplorerSlot114.Concat(boundaryLabel, InstanceHolder054.Format(ref boundaryDate, ResourceStrings.GetKey(106))), NewLineProvider.Get()));
                                        // The flag is unboxed to a bool, and key 2192 or key
                                        // 117031 is printed according to its value.
                                        StringBuilderAppender.Append(Buffer, StaticHolder123.Concat(ExplorerSlot114.Concat(ResourceStrings.GetKey(411178), BooleanUnboxer.UnboxBoolean(PropertyReader.GetValue(trigger, ResourceStrings.GetKey(411233))) ? ResourceStrings.GetKey(2192) : ResourceStrings.GetKey(117031)), NewLineProvider.Get()));
                                    }
                                }
                            }
                            catch (Exception ex)
                            {
                                // The message box shows a fixed resource text followed by the
                                // exception. Processing of the item continues after it is closed.
                                MessageBoxer.Show(InstanceHolder068.Concat(ResourceStrings.GetKey(411244), ex));
                            }

                            // Only differences of 0, 1, 3 and 5 from the offset have text. A
                            // result code whose difference from the resource id 101892 offset is 2
                            // or 4, or any other value, prints the label with an empty value.
                            string resultText = "";
                            uint resultCode = SharedHolder116.ToUInt32(PropertyReader.GetValue(item, ResourceStrings.GetKey(411297)));
                            switch ((int) resultCode - Constants.GetResourceId(101892))
                            {
                                case 0:
                                    resultText = ResourceStrings.GetKey(411320);
                                    break;
                                case 1:
                                    resultText = ResourceStrings.GetKey(411333);
                                    break;
                                case 3:
                                    resultText = ResourceStrings.GetKey(411358);
                                    break;
                                case 5:
                                    resultText = ResourceStrings.GetKey(411397);
                                    break;
                            }

                            // A blank line separates the trigger section from the result-code line
                            // and the line for property 411564 that follows it.
                            StringBuilderAppender.Append(Buffer, NewLineProvider.Get());
                            StringBuilderAppender.Append(Buffer, StaticHolder123.Concat(ExplorerSlot114.Concat(ResourceStrings.GetKey(411454), resultText), NewLineProvider.Get()));
                            StringBuilderAppender.Append(Buffer, StaticHolder123.Concat(ExplorerSlot114.Concat(ResourceStrings.GetKey(411509), PropertyReader.GetValue(item, ResourceStrings.GetKey(411564))), NewLineProvider.Get()));
                            // When IsRunning is false, the group listing and the second array
                            // section are both skipped. The item's block then ends after the
                            // result-code lines.
                            if (IsRunning)
                            {
                                try
                                {
                                    // The second query is built by joining a fixed text with the
                                    // string value of property 411684. The text of that property
                                    // becomes part of the query.
                                    string groupQuery = ExplorerSlot114.Concat(ResourceStrings.GetKey(411603), BlockPool.AsString(PropertyReader.GetValue(item, ResourceStrings.GetKey(411684))));
                                    // This query uses the same Prefix and Suffix as the main
                                    // query. Its bool argument comes from resource id 101896.
                                    var groupResults = LicenseManager.QueryWmi(Prefix, Suffix, groupQuery, Constants.GetResourceId(101896) != 0);
                                    // A null result skips the group listing entirely. The blank
                                    // line that opens this section is written only when there are
                                    // results.
                                    if (groupResults != null)
                                    {
                                        StringBuilderAppender.Append(Buffer, NewLineProvider.Get());
                                        // groupName is declared outside the loop but set from
                                        // scratch for each returned object, before it is looked
                                        // up.
                                        string groupName = "";
                                        var groupEnumerator = CursorHolder.GetEnumerator(groupResults);
                                        try
                                        {
                                            while (EnumeratorCursor.MoveNext(groupEnumerator))
                                            {
                                                var groupObject = ManagementObjectCast.CastToManagementObject(StaticHolder040.GetCurrent(groupEnumerator));
                                                // The group name line is written from the raw
                                                // property 10902 value before it is rewritten. The
                                                // report shows the name as returned, and the
                                                // rewritten form is used only for the lookup.
                                                StringBuilderAppender.Append(Buffer, Aligner.Concat(ExplorerSlot114.Concat(ResourceStrings.GetKey(411715), BlockPool.AsString(PropertyReader.GetValue(groupObject, ResourceStrings.GetKey(10902)))), NewLineProvider.Get(), NewLineProvider.Get()));
                                                // A regular-expression replace rewrites the name
                                                // using pattern key 411770, replacement key 411787
                                                // and options from resource id 101900. Only the
                                                // result is passed to FindByIdentity.
                                                groupName = InstanceHolder009.Replace(BlockPool.AsString(PropertyReader.GetValue(groupObject, ResourceStrings.GetKey(10902))), ResourceStrings.GetKey(411770), ResourceStrings.GetKey(411787), (System.Text.RegularExpressions.RegexOptions) Constants.GetResourceId(101900));
                                                // memberNames is filled through ContainsKey and Add
                                                // with an empty string as each value, so its keys
                                                // act as a set of unique member names for this one
                                                // group.
                                                var memberNames = StaticHolder044.Create();
                                                // The bare catch around this block means a failed
                                                // lookup skips only this group's member list and
                                                // count. The outer loop then moves on to the next
                                                // group.
                                                try
                                                {
                                                    // The principal context type comes from resource id
                                                    // 101904. The finally block below disposes the
                                                    // context whether or not the group is found.
                                                    var context = SelfHolder03.Create((System.DirectoryServices.AccountManagement.ContextType) Constants.GetResourceId(101904));
                                                    try
                                                    {
                                                        // FindByIdentity can return null. In that case no
                                                        // members are gathered, but the empty list and a
                                                        // count of zero are still written below.
                                                        var group = InstanceHolder021.FindByIdentity(context, groupName);
                                                        if (group != null)
                                                        {
                                                            // The bool given to GetMembers comes from resource
                                                            // id 101908. The member enumerator is disposed in
                                                            // the finally block.
                                                            var memberEnumerator = EnumeratorFactory.GetEnumerator(ProgressBarControl.GetMembers(group, Constants.GetResourceId(101908) != 0));
                                                            try
                                                            {
                                                                // Cancellation is polled for each member. An early
                                                                // return here runs the nested finally blocks in
                                                                // order, disposing the member enumerator, the
                                                                // context, the group enumerator and the item
                                                                // enumerator.
                                                                while (TextEditor.MoveNext(memberEnumerator))
                                                                {
                                                                    var member = PaletteCache.GetCurrent(memberEnumerator);
                                                                    if (DispatchRoot.IsCancellationRequested(ref Cancellation))
                                                                    {
                                                                        try
                                                                        {
                                                                            CancelThrow.ThrowIfCancellationRequested(ref Cancellation);
                                                                        }
                                                                        catch (OperationCanceledException)
                                                                        {
                                                                            return Constants.GetResourceId(101912);
                                                                        }
                                                                    }

                                                                    // Each member is read inside its own bare catch, so
                                                                    // one member that throws is left out without ending
                                                                    // the listing.
                                                                    try
                                                                    {
                                                                        // Members with a null name are skipped. A name seen
                                                                        // twice is added only once, so the count below is of
                                                                        // unique names.
                                                                        if (InstanceHolder126.GetName(member) != null)
                                                                        {
                                                                            if (!Holder086.ContainsKey(memberNames, InstanceHolder126.GetName(member)))
                                                                            {
                                                                                GraphView.Add(memberNames, InstanceHolder126.GetName(member), "");
                                                                            }
                                                                        }
                                                                    }
                                                                    catch
                                                                    {
                                                                    }
                                                                }
                                                            }
                                                            finally
                                                            {
                                                                // The null check guards the dispose, which runs on
                                                                // normal completion, on an exception and on a
                                                                // cancellation return.
                                                                if (memberEnumerator != null)
                                                                {
                                                                    Holder143.Dispose(memberEnumerator);
                                                                }
                                                            }
                                                        }
                                                    }
                                                    finally
                                                    {
                                                        if (context != null)
                                                        {
                                                            Holder143.Dispose(context);
                                                        }
                                                    }

                                                    // The names are written in the order the
                                                    // collection's key enumerator yields them. The
                                                    // enumerator is a struct passed by ref, and it is
                                                    // disposed in the finally block.
                                                    var nameEnumerator = ComponentHolder122.GetEnumerator(SelfHolder108.GetKeys(memberNames));
                                                    try
                                                    {
                                                        while (UndoStack.MoveNext(ref nameEnumerator))
                                                        {
                                                            string memberName = SharedHolder080.GetCurrent(ref nameEnumerator);
                                                            StringBuilderAppender.Append(Buffer, StaticHolder123.Concat(ExplorerSlot114.Concat(ResourceStrings.GetKey(376674), BlockPool.AsString(memberName)), NewLineProvider.Get()));
                                                        }
                                                    }
                                                    finally
                                                    {
                                                        nameEnumerator.Dispose();
                                                    }

                                                    // The count is the number of unique names kept, not
                                                    // the number of members enumerated. It is written
                                                    // between line breaks after the last name.
                                                    StringBuilderAppender.Append(Buffer, SelfHolder422.Concat(NewLineProvider.Get(), ExplorerSlot114.Concat(ResourceStrings.GetKey(411792), (object) InstanceHolder115.GetCount(memberNames)), NewLineProvider.Get(), NewLineProvider.Get()));
                                                }
                                                catch
                                                {
                                                }
                                            }
                                        }
                                        finally
                                        {
                                            if (groupEnumerator != null)
                                            {
                                                Holder143.Dispose(groupEnumerator);
                                            }
                                        }
                                    }
                                }
                                catch (Exception ex)
                                {
                                    // Any failure in the group section outside the per-group
                                    // catch, such as the query itself, is shown in a message box.
                                    // The second array section still runs afterwards.
                                    MessageBoxer.Show(StaticHolder123.Concat(ResourceStrings.GetKey(411861), BlockPool.AsString(ex)));
                                }

                                // ObjectGetter.Get is called on the item again right before the
                                // second array property is read, matching the call before the
                                // trigger array.
                                ObjectGetter.Get(item);
                                try
                                {
                                    // The second array, property 411902, is handled like the
                                    // trigger array: cast to an object array, checked for null,
                                    // then cast to management base objects.
                                    if (ObjectArrayCast.CastToObjectArray(PropertyReader.GetValue(item, ResourceStrings.GetKey(411902))) != null)
                                    {
                                        var actions = global::ObjectArrayCast.CastToManagementBaseObjectArray(ObjectArrayCast.CastToObjectArray(PropertyReader.GetValue(item, ResourceStrings.GetKey(411902))));
                                        // As with the trigger loop, the start index and step come
                                        // from resource ids 101916 and 101924.
                                        for (int actionIndex = Constants.GetResourceId(101916); actionIndex < ManagementBaseObjectArrayLength.GetManagementBaseObjectArrayLength(actions); actionIndex += Constants.GetResourceId(101924))
                                        {
                                            var action = actions[actionIndex];
                                            // This checkpoint runs for each element, before it
                                            // writes anything, so a cancellation leaves only whole
                                            // elements in the report.
                                            if (DispatchRoot.IsCancellationRequested(ref Cancellation))
                                            {
                                                try
                                                {
                                                    CancelThrow.ThrowIfCancellationRequested(ref Cancellation);
                                                }
                                                catch (OperationCanceledException)
                                                {
                                                    return Constants.GetResourceId(101920);
                                                }
                                            }

                                            // The class name decides which fields are printed. An
                                            // element with a null or unmatched class gets only the
                                            // trailing blank line.
                                            string actionClass = Holder69.GetClassName(SelfHolder86.GetClassPath(action));
                                            if (actionClass != null)
                                            {
                                                // The first class prints property 42409 and property
                                                // 412281 as raw values. The other three branches
                                                // convert 42409 to a string first.
                                                if (ExplorerSlot110.AreEqual(actionClass, ResourceStrings.GetKey(411933)))
                                                {
                                                    StringBuilderAppender.Append(Buffer, StaticHolder123.Concat(ExplorerSlot114.Concat(ResourceStrings.GetKey(412171), PropertyReader.GetValue(action, ResourceStrings.GetKey(42409))), NewLineProvider.Get()));
                                                    StringBuilderAppender.Append(Buffer, StaticHolder123.Concat(ExplorerSlot114.Concat(ResourceStrings.GetKey(412226), PropertyReader.GetValue(action, ResourceStrings.GetKey(412281))), NewLineProvider.Get()));
                                                }
                                                else if (ExplorerSlot110.AreEqual(actionClass, ResourceStrings.GetKey(411982)))
                                                {
                                                    StringBuilderAppender.Append(Buffer, StaticHolder123.Concat(ExplorerSlot114.Concat(ResourceStrings.GetKey(412316), BlockPool.AsString(PropertyReader.GetValue(action, ResourceStrings.GetKey(42409)))), NewLineProvider.Get()));
                                                    StringBuilderAppender.Append(Buffer, StaticHolder123.Concat(ExplorerSlot114.Concat(ResourceStrings.GetKey(412371), PropertyReader.GetValue(action, ResourceStrings.GetKey(412426))), NewLineProvider.Get()));
                                                    StringBuilderAppender.Append(Buffer, StaticHolder123.Concat(ExplorerSlot114.Concat(ResourceStrings.GetKey(412457), PropertyReader.GetValue(action, ResourceStrings.GetKey(412512))), NewLineProvider.Get()));
                                                }
                                                else if (ExplorerSlot110.AreEqual(actionClass, ResourceStrings.GetKey(412029)))
                                                {
                                                    StringBuilderAppender.Append(Buffer, StaticHolder123.Concat(ExplorerSlot114.Concat(ResourceStrings.GetKey(412551), BlockPool.AsString(PropertyReader.GetValue(action, ResourceStrings.GetKey(42409)))), NewLineProvider.Get()));
                                                }
                                                else if (ExplorerSlot110.AreEqual(actionClass, ResourceStrings.GetKey(412100)))
                                                {
                                                    StringBuilderAppender.Append(Buffer, StaticHolder123.Concat(ExplorerSlot114.Concat(ResourceStrings.GetKey(412606), BlockPool.AsString(PropertyReader.GetValue(action, ResourceStrings.GetKey(42409)))), NewLineProvider.Get()));
                                                }
                                            }

                                            // A blank line follows every element, whatever its
                                            // class, so elements stay separated in the report.
                                            StringBuilderAppender.Append(Buffer, NewLineProvider.Get());
                                        }
                                    }
                                }
                                catch (Exception)
                                {
                                }
                            }
                        }
                    }
                    finally
                    {
                        // This dispose runs on every exit from the item loop, including the
                        // cancellation returns nested inside it and any exception passing to the
                        // outer catch.
                        if (itemEnumerator != null)
                        {
                            Holder143.Dispose(itemEnumerator);
                        }
                    }
                }
                catch (Exception)
                {
                }

                // This return is reached both after every item has been processed and after an
                // exception swallowed by the outer catch. The return value alone can't tell those
                // two cases apart.
                return Constants.GetResourceId(101928);
            }
        }
    }
}
