/*
 * Builds a plain-text report on one directory user account by appending to the shared
 * outputBuilder field, and returns an int code to the caller. CheckPasswordExpiry first checks for
 * cancellation, then looks up the principal named by the identity field and reads its underlying
 * directory entry. It appends a header, several timestamp lines, two separate password-expiry
 * calculations, a run of labelled attribute values, the manager's name and a converted binary
 * identifier. Most sections sit in their own empty catch, so a missing or malformed attribute
 * drops only that section and the rest of the report still runs. The propertyName, propertyValue
 * and managerName fields are reused as scratch state from step to step.
 */
#pragma warning disable 1591

namespace App
{
    using System;
    using System.Data.OleDb;
    using System.Data.SqlClient;
    using System.DirectoryServices;
    using System.DirectoryServices.AccountManagement;
    using System.Management;
    using System.Management.Automation;
    using System.Management.Automation.Runspaces;
    using System.Net.NetworkInformation;
    using System.Runtime.Caching;
    using System.Security.Principal;
    using System.ServiceProcess;
    using Microsoft.VisualBasic;
    public sealed partial class MainForm : System.Windows.Forms.Form
    {
        private sealed partial class ExpiryChecker
        {
            /// <summary>
            /// Returns one of three codes: one when cancellation is observed, one when the
            /// directory server is reported down, and one at the end for every other path,
            /// including a user that is not found or any other exception, since both outer catches
            /// fall through to the final return.
            /// </summary>
            public int CheckPasswordExpiry()
            {
                try
                {
                    // DispatchRoot reports through cancelToken whether a stop was requested; only
                    // then is CancelThrow given the token, and only an OperationCanceledException
                    // out of it ends the method early with the cancel code. If CancelThrow returns
                    // without throwing, the report carries on as normal.
                    bool cancelRequested = DispatchRoot.Call(ref cancelToken);
                    if (cancelRequested)
                    {
                        try
                        {
                            CancelThrow.Call(ref cancelToken);
                        }
                        catch (System.OperationCanceledException)
                        {
                            return Constants.GetResourceId(108284);
                        }
                    }

                    // This block is the only place that maps a PrincipalServerDownException to its
                    // own return code; every other failure inside it is swallowed by the catch
                    // that follows.
                    try
                    {
                        // The context type is a constant cast to ContextType, and the same context
                        // later supplies the header's last value through SelfHolder47. It is not
                        // disposed in this method, unlike the separate manager context further
                        // down.
                        System.DirectoryServices.AccountManagement.PrincipalContext context = SelfHolder03.Call((System.DirectoryServices.AccountManagement.ContextType)Constants.GetResourceId(108288));
                        System.DirectoryServices.AccountManagement.UserPrincipal user = SharedHolder113.Call(context, identity);
                        // The underlying object is converted to a DirectoryEntry before the null
                        // check on user, and every raw attribute read below goes through this
                        // entry rather than through the principal.
                        object underlying = ObjectConverter.Invoke(user);
                        System.DirectoryServices.DirectoryEntry entry = DirectoryEntryAsserter.AsDirectoryEntry(underlying);
                        // With no matching principal, the else branch only shows a message box and
                        // nothing is appended to outputBuilder for this identity.
                        if (user != null)
                        {
                            string userPrincipalName = InstanceHolder126.Invoke(user);
                            string userSid = DescriptionReader.Invoke(user);
                            // userSid is read here but written near the end of the report, after
                            // the expiry sections.
                            StringBuilderAppender.Invoke(outputBuilder, Aligner.Call(ExplorerSlot114.Call(ResourceStrings.GetKey(421392), userPrincipalName), NewLineProvider.Call(), NewLineProvider.Call()));

                            string headerFormat = ResourceStrings.GetKey(421431);
                            // The header is a composite format string filled from an object array
                            // whose size and slot indexes all come from constants. It holds an
                            // enabled/disabled label, the current local time, its zone name, the
                            // same moment in universal time and a value taken from the context.
                            object[] headerArgs = ObjectArrayFactory.CreateObjectArray(Constants.GetResourceId(108292));
                            System.Nullable<bool> enabled = Holder06.Invoke(user);
                            // Enabled is a nullable bool and CompassRib decides from it which of
                            // two labels goes in the slot, so a null state still yields one of the
                            // two labels instead of throwing.
                            headerArgs[Constants.GetResourceId(108296)] = CompassRib.Call(ref enabled) ? ResourceStrings.GetKey(421571) : ResourceStrings.GetKey(421554);
                            System.DateTime now = SharedInstanceHolder086.Call();
                            // Resource key 106 is the single date format used for every timestamp
                            // in this report, so local and universal times always print in the
                            // same layout.
                            headerArgs[Constants.GetResourceId(108300)] = InstanceHolder054.Call(ref now, ResourceStrings.GetKey(106));
                            headerArgs[Constants.GetResourceId(108304)] = owner.GetTimeZoneName(SharedInstanceHolder086.Call());
                            // The clock is read again here instead of reusing now, so the
                            // universal time can differ from the local time printed above by
                            // however long the calls in between took.
                            System.DateTime nowForUtc = SharedInstanceHolder086.Call();
                            System.DateTime nowUniversal = UniversalTimeConverter.Call(ref nowForUtc);
                            headerArgs[Constants.GetResourceId(108308)] = InstanceHolder054.Call(ref nowUniversal, ResourceStrings.GetKey(106));
                            headerArgs[Constants.GetResourceId(108312)] = SelfHolder47.Invoke(context);
                            StringBuilderAppender.Invoke(outputBuilder, StaticHolder123.Call(SingletonHolder65.Call(headerFormat, headerArgs), NewLineProvider.Call()));

                            try
                            {
                                // This is the shared lookup used for every text attribute below:
                                // if the entry's properties contain the name, the first value is
                                // taken through Holder014 and turned into text by BlockPool,
                                // otherwise propertyValue becomes an empty string. The
                                // empty-string fallback lets plain attributes print a blank value,
                                // but here it goes on to DateParser2, and any failure at that
                                // point is caught below so the line is skipped.
                                propertyName = ResourceStrings.GetKey(421584);
                                propertyValue = PropertyContainsChecker.Invoke(DirectoryEntryProperties.Invoke(entry), propertyName) ? BlockPool.Invoke(Holder014.Invoke(PhaseHolder.Invoke(DirectoryEntryProperties.Invoke(entry), propertyName))) : "";
                                System.DateTime firstStamp = DateParser2.Call(propertyValue);
                                // SlotGauge adjusts the parsed stamp before the daylight check, so
                                // the check and the printed text both use the adjusted value.
                                firstStamp = SlotGauge.Call(ref firstStamp);
                                // When DaylightChecker reports that the current time zone has
                                // daylight time at this stamp, the stamp is shifted by a double
                                // constant; otherwise it prints unchanged.
                                if (DaylightChecker.Invoke(TimeZoneProvider.Call(), firstStamp))
                                {
                                    firstStamp = InstanceHolder067.Call(ref firstStamp, Constants.GetDouble(108316));
                                }

                                string firstLabel = ResourceStrings.GetKey(421607);
                                string firstLocal = InstanceHolder054.Call(ref firstStamp, ResourceStrings.GetKey(106));
                                string firstZone = owner.GetTimeZoneName(firstStamp);
                                // Each timestamp line has four parts: the label, the local text,
                                // that instant's zone name from the owner form, and the
                                // universal-time text. StringFormatter2 takes these four values in
                                // that order.
                                System.DateTime firstUniversal = UniversalTimeConverter.Call(ref firstStamp);
                                string firstUtc = InstanceHolder054.Call(ref firstUniversal, ResourceStrings.GetKey(106));
                                StringBuilderAppender.Invoke(outputBuilder, StaticHolder123.Call(StringFormatter2.Call(firstLabel, firstLocal, firstZone, firstUtc), NewLineProvider.Call()));
                            }
                            catch
                            {
                            }

                            try
                            {
                                // This repeats the previous block with a different attribute,
                                // label and shift constant. Because each block has its own try, a
                                // failure in one does not stop the other.
                                propertyName = ResourceStrings.GetKey(421706);
                                propertyValue = PropertyContainsChecker.Invoke(DirectoryEntryProperties.Invoke(entry), propertyName) ? BlockPool.Invoke(Holder014.Invoke(PhaseHolder.Invoke(DirectoryEntryProperties.Invoke(entry), propertyName))) : "";
                                System.DateTime secondStamp = DateParser2.Call(propertyValue);
                                secondStamp = SlotGauge.Call(ref secondStamp);
                                if (DaylightChecker.Invoke(TimeZoneProvider.Call(), secondStamp))
                                {
                                    secondStamp = InstanceHolder067.Call(ref secondStamp, Constants.GetDouble(108324));
                                }

                                string secondLabel = ResourceStrings.GetKey(421729);
                                string secondLocal = InstanceHolder054.Call(ref secondStamp, ResourceStrings.GetKey(106));
                                string secondZone = owner.GetTimeZoneName(secondStamp);
                                System.DateTime secondUniversal = UniversalTimeConverter.Call(ref secondStamp);
                                string secondUtc = InstanceHolder054.Call(ref secondUniversal, ResourceStrings.GetKey(106));
                                StringBuilderAppender.Invoke(outputBuilder, StaticHolder123.Call(StringFormatter2.Call(secondLabel, secondLocal, secondZone, secondUtc), NewLineProvider.Call()));
                            }
                            catch
                            {
                            }

                            try
                            {
                                // This attribute is not text. It comes back as a COM large
                                // integer, which is why the entry value is cast to
                                // IADsLargeInteger before the two halves are read.
                                string fileTimeProperty = ResourceStrings.GetKey(421828);
                                // The null test on the first value keeps an account without this
                                // attribute from reaching the cast. In that case no line is
                                // written, and no exception is raised either.
                                if (Holder014.Invoke(PhaseHolder.Invoke(DirectoryEntryProperties.Invoke(entry), fileTimeProperty)) != null)
                                {
                                    ActiveDs.IADsLargeInteger largeValue = LargeIntegerCast.CastToIADsLargeInteger(Holder014.Invoke(PhaseHolder.Invoke(DirectoryEntryProperties.Invoke(entry), fileTimeProperty)));
                                    // The low half goes through uint before widening, so its bit
                                    // pattern is not sign-extended: a low part of -1 becomes
                                    // 4294967295 instead of -1, and only then is it added to the
                                    // high half shifted left by a constant count. Without the uint
                                    // cast, any low part with the top bit set would subtract from
                                    // the result.
                                    long fileTime = (long)(uint)LowPartGetter.Invoke(largeValue) + ((long)ExplorerSlot135.Invoke(largeValue) << Constants.GetResourceId(108336));
                                    // SingletonHolder72 turns the combined 64-bit value into a
                                    // DateTime, and SlotGauge gives the second form shown on the
                                    // line. The last argument is the unadjusted setTime, not a
                                    // separate universal conversion.
                                    System.DateTime setTime = SingletonHolder72.Call(fileTime);
                                    System.DateTime setLocal = SlotGauge.Call(ref setTime);
                                    string setLabel = ResourceStrings.GetKey(421857);
                                    string setLocalText = InstanceHolder054.Call(ref setLocal, ResourceStrings.GetKey(106));
                                    string setZone = owner.GetTimeZoneName(setLocal);
                                    string setText = InstanceHolder054.Call(ref setTime, ResourceStrings.GetKey(106));
                                    StringBuilderAppender.Invoke(outputBuilder, StaticHolder123.Call(StringFormatter2.Call(setLabel, setLocalText, setZone, setText), NewLineProvider.Call()));
                                }
                            }
                            catch
                            {
                            }

                            try
                            {
                                string flagLabel = ResourceStrings.GetKey(421956);
                                // AdapterFrame's answer picks between two labels for the report.
                                // The same predicate then decides, below, whether the change-time
                                // and remaining-time sections are attempted at all.
                                string flagText = AdapterFrame.Invoke(user) ? ResourceStrings.GetKey(2192) : ResourceStrings.GetKey(117031);
                                StringBuilderAppender.Invoke(outputBuilder, Aligner.Call(ExplorerSlot114.Call(flagLabel, flagText), NewLineProvider.Call(), NewLineProvider.Call()));
                            }
                            catch
                            {
                            }

                            if (AdapterFrame.Invoke(user))
                            {
                                try
                                {
                                    string changedProperty = ResourceStrings.GetKey(421995);
                                    // The same null-then-cast pattern as the earlier large-integer
                                    // attribute. Here a missing value skips both the change line
                                    // and the remaining-time calculation nested inside it.
                                    if (Holder014.Invoke(PhaseHolder.Invoke(DirectoryEntryProperties.Invoke(entry), changedProperty)) != null)
                                    {
                                        ActiveDs.IADsLargeInteger changedValue = LargeIntegerCast.CastToIADsLargeInteger(Holder014.Invoke(PhaseHolder.Invoke(DirectoryEntryProperties.Invoke(entry), changedProperty)));
                                        // Same two-half recombination as above, again with the low
                                        // half cast through uint so it is not sign-extended.
                                        long changedFileTime = (long)(uint)LowPartGetter.Invoke(changedValue) + ((long)ExplorerSlot135.Invoke(changedValue) << Constants.GetResourceId(108344));
                                        System.DateTime changedTime = SingletonHolder72.Call(changedFileTime);
                                        System.DateTime changedLocal = SlotGauge.Call(ref changedTime);
                                        string changedLabel = ResourceStrings.GetKey(422018);
                                        string changedLocalText = InstanceHolder054.Call(ref changedLocal, ResourceStrings.GetKey(106));
                                        string changedZone = owner.GetTimeZoneName(changedLocal);
                                        string changedText = InstanceHolder054.Call(ref changedTime, ResourceStrings.GetKey(106));
                                        StringBuilderAppender.Invoke(outputBuilder, StaticHolder123.Call(StringFormatter2.Call(changedLabel, changedLocalText, changedZone, changedText), NewLineProvider.Call()));
                                        // The remaining-time calculation has its own try, so a
                                        // failure while walking up to the parent entry or reading
                                        // its attribute still leaves the change line already
                                        // appended.
                                        try
                                        {
                                            // Starting from the user's parent, Holder144 is
                                            // applied repeatedly while EmptyChecker matches
                                            // Holder1342 of the current entry against a resource
                                            // string. The loop stops at the first ancestor that
                                            // fails the check, and that ancestor supplies the
                                            // attribute read next.
                                            System.DirectoryServices.DirectoryEntry domainEntry = Holder144.Invoke(entry);
                                            while (EmptyChecker.Call(Holder1342.Invoke(domainEntry), ResourceStrings.GetKey(422117)))
                                            {
                                                domainEntry = Holder144.Invoke(domainEntry);
                                            }

                                            System.DirectoryServices.PropertyValueCollection maxAgeValues = PhaseHolder.Invoke(DirectoryEntryProperties.Invoke(domainEntry), ResourceStrings.GetKey(422136));
                                            // The policy value is read as a large integer, and its
                                            // high and low halves are kept in separate long
                                            // variables so the high half can be adjusted before
                                            // they are recombined.
                                            ActiveDs.IADsLargeInteger maxAgeValue = LargeIntegerCast.CastToIADsLargeInteger(Holder014.Invoke(maxAgeValues));
                                            long highPart = ExplorerSlot135.Invoke(maxAgeValue);
                                            long lowPart = LowPartGetter.Invoke(maxAgeValue);
                                            // A low half below the constant threshold causes a
                                            // constant to be added to the high half first. The
                                            // halves are then recombined by shifting the high part
                                            // and adding the low part, which is kept signed in
                                            // this path.
                                            if (lowPart < Constants.GetResourceId(108348))
                                            {
                                                highPart = highPart + Constants.GetResourceId(108352);
                                            }

                                            long maxAgeTicks = (highPart << Constants.GetResourceId(108356)) + lowPart;
                                            // The combined value is negated and divided by a
                                            // constant before use. That same scaled number is both
                                            // added to changedLocal to get expiryTime and printed
                                            // as the last format argument.
                                            maxAgeTicks = -maxAgeTicks / Constants.GetResourceId(108360);
                                            System.DateTime expiryTime = InstanceHolder95.Call(ref changedLocal, maxAgeTicks);
                                            System.DateTime clockNow = SharedInstanceHolder086.Call();
                                            // remaining is expiryTime minus the adjusted current
                                            // time, and two separate values are taken from it for
                                            // the first two slots. If expiry is already past, this
                                            // span is negative and is printed as it stands.
                                            System.TimeSpan remaining = DateDifference.Call(expiryTime, SlotGauge.Call(ref clockNow));
                                            string remainingFormat = ResourceStrings.GetKey(422167);
                                            object[] remainingArgs = ObjectArrayFactory.CreateObjectArray(Constants.GetResourceId(108364));
                                            remainingArgs[Constants.GetResourceId(108368)] = SelfHolder042.Call(ref remaining);
                                            remainingArgs[Constants.GetResourceId(108372)] = JitterBuffer.Call(ref remaining);
                                            remainingArgs[Constants.GetResourceId(108376)] = InstanceHolder054.Call(ref expiryTime, ResourceStrings.GetKey(106));
                                            remainingArgs[Constants.GetResourceId(108380)] = owner.GetTimeZoneName(expiryTime);
                                            System.DateTime expiryUniversal = UniversalTimeConverter.Call(ref expiryTime);
                                            remainingArgs[Constants.GetResourceId(108384)] = InstanceHolder054.Call(ref expiryUniversal, ResourceStrings.GetKey(106));
                                            remainingArgs[Constants.GetResourceId(108388)] = maxAgeTicks;
                                            // This line ends with two newline results, which
                                            // separates it from the next section as a block.
                                            StringBuilderAppender.Invoke(outputBuilder, Aligner.Call(SingletonHolder65.Call(remainingFormat, remainingArgs), NewLineProvider.Call(), NewLineProvider.Call()));
                                        }
                                        catch
                                        {
                                        }
                                    }
                                }
                                catch
                                {
                                }
                            }

                            try
                            {
                                // This is a second, independent expiry calculation through a
                                // PasswordExpires object. It runs whether or not the
                                // directory-based one above succeeded, so the report can show
                                // both.
                                MainForm.PasswordExpires expiresInfo = PasswordExpiresFactory.Call();
                                // StaticHolder073 returns the time left for identity as a
                                // TimeSpan, using TimeSpan.MaxValue and TimeSpan.MinValue as
                                // markers that the two branches below test for before any date
                                // arithmetic.
                                System.TimeSpan untilExpiry = StaticHolder073.Invoke(expiresInfo, identity);
                                // A result equal to MaxValue picks the first fixed message and a
                                // result equal to MinValue picks the second. Both format strings
                                // get an object array of constant size with no slots filled.
                                if (NetworkProbe2.Call(untilExpiry, System.TimeSpan.MaxValue))
                                {
                                    string neverFormat = ResourceStrings.GetKey(422349);
                                    object[] neverArgs = ObjectArrayFactory.CreateObjectArray(Constants.GetResourceId(108392));
                                    StringBuilderAppender.Invoke(outputBuilder, StaticHolder123.Call(SingletonHolder65.Call(neverFormat, neverArgs), NewLineProvider.Call()));
                                }
                                else if (NetworkProbe2.Call(untilExpiry, System.TimeSpan.MinValue))
                                {
                                    string expiredFormat = ResourceStrings.GetKey(422408);
                                    object[] expiredArgs = ObjectArrayFactory.CreateObjectArray(Constants.GetResourceId(108396));
                                    StringBuilderAppender.Invoke(outputBuilder, StaticHolder123.Call(SingletonHolder65.Call(expiredFormat, expiredArgs), NewLineProvider.Call()));
                                }
                                else
                                {
                                    System.DateTime currentTime = SharedInstanceHolder086.Call();
                                    // Only ordinary spans get here, so adding untilExpiry to the
                                    // current time cannot be passed either sentinel. The sum is
                                    // adjusted by SlotGauge and converted to universal time for
                                    // the last two date slots.
                                    System.DateTime expiresAt = InstanceHolder112.Call(ref currentTime, untilExpiry);
                                    System.DateTime expiresLocal = SlotGauge.Call(ref expiresAt);
                                    System.DateTime expiresUniversal = UniversalTimeConverter.Call(ref expiresLocal);
                                    string expiryFormat = ResourceStrings.GetKey(422455);
                                    object[] expiryArgs = ObjectArrayFactory.CreateObjectArray(Constants.GetResourceId(108400));
                                    expiryArgs[Constants.GetResourceId(108404)] = TimeSpanDays.Call(ref untilExpiry);
                                    // The day count is compared against a constant to choose
                                    // between two label strings, so a count equal to that constant
                                    // gets a different word from every other count.
                                    expiryArgs[Constants.GetResourceId(108408)] = TimeSpanDays.Call(ref untilExpiry) != Constants.GetResourceId(108412) ? ResourceStrings.GetKey(4945) : ResourceStrings.GetKey(422621);
                                    expiryArgs[Constants.GetResourceId(108416)] = InstanceHolder054.Call(ref expiresLocal, ResourceStrings.GetKey(106));
                                    expiryArgs[Constants.GetResourceId(108420)] = owner.GetTimeZoneName(expiresLocal);
                                    expiryArgs[Constants.GetResourceId(108424)] = InstanceHolder054.Call(ref expiresUniversal, ResourceStrings.GetKey(106));
                                    System.TimeSpan maxPasswordAge = Holder024.Invoke(expiresInfo);
                                    // The maximum age from Holder024 is negated before printing,
                                    // so a span stored as negative shows as a positive number of
                                    // days.
                                    expiryArgs[Constants.GetResourceId(108428)] = -TimeSpanDays.Call(ref maxPasswordAge);
                                    StringBuilderAppender.Invoke(outputBuilder, StaticHolder123.Call(SingletonHolder65.Call(expiryFormat, expiryArgs), NewLineProvider.Call()));
                                }
                            }
                            catch
                            {
                            }

                            // This block starts with a newline result ahead of its label, which
                            // puts a blank line between the expiry sections and the identifier
                            // line.
                            StringBuilderAppender.Invoke(outputBuilder, Aligner.Call(NewLineProvider.Call(), ExplorerSlot114.Call(ResourceStrings.GetKey(422630), userSid), NewLineProvider.Call()));

                            // From here on, each attribute uses the shared lookup with no try of
                            // its own, so a missing attribute prints an empty value. An exception
                            // at this point, however, abandons the rest of the report through the
                            // outer catch.
                            propertyName = ResourceStrings.GetKey(422669);
                            propertyValue = PropertyContainsChecker.Invoke(DirectoryEntryProperties.Invoke(entry), propertyName) ? BlockPool.Invoke(Holder014.Invoke(PhaseHolder.Invoke(DirectoryEntryProperties.Invoke(entry), propertyName))) : "";
                            StringBuilderAppender.Invoke(outputBuilder, StaticHolder123.Call(ExplorerSlot114.Call(ResourceStrings.GetKey(90684), propertyValue), NewLineProvider.Call()));

                            propertyName = ResourceStrings.GetKey(357396);
                            propertyValue = PropertyContainsChecker.Invoke(DirectoryEntryProperties.Invoke(entry), propertyName) ? BlockPool.Invoke(Holder014.Invoke(PhaseHolder.Invoke(DirectoryEntryProperties.Invoke(entry), propertyName))) : "";
                            StringBuilderAppender.Invoke(outputBuilder, StaticHolder123.Call(ExplorerSlot114.Call(ResourceStrings.GetKey(422680), propertyValue), NewLineProvider.Call()));

                            propertyName = ResourceStrings.GetKey(422719);
                            propertyValue = PropertyContainsChecker.Invoke(DirectoryEntryProperties.Invoke(entry), propertyName) ? BlockPool.Invoke(Holder014.Invoke(PhaseHolder.Invoke(DirectoryEntryProperties.Invoke(entry), propertyName))) : "";
                            StringBuilderAppender.Invoke(outputBuilder, StaticHolder123.Call(ExplorerSlot114.Call(ResourceStrings.GetKey(422772), propertyValue), NewLineProvider.Call()));

                            propertyName = ResourceStrings.GetKey(422811);
                            propertyValue = PropertyContainsChecker.Invoke(DirectoryEntryProperties.Invoke(entry), propertyName) ? BlockPool.Invoke(Holder014.Invoke(PhaseHolder.Invoke(DirectoryEntryProperties.Invoke(entry), propertyName))) : "";
                            StringBuilderAppender.Invoke(outputBuilder, StaticHolder123.Call(ExplorerSlot114.Call(ResourceStrings.GetKey(422842), propertyValue), NewLineProvider.Call()));

                            propertyName = ResourceStrings.GetKey(422881);
                            propertyValue = PropertyContainsChecker.Invoke(DirectoryEntryProperties.Invoke(entry), propertyName) ? BlockPool.Invoke(Holder014.Invoke(PhaseHolder.Invoke(DirectoryEntryProperties.Invoke(entry), propertyName))) : "";
                            StringBuilderAppender.Invoke(outputBuilder, StaticHolder123.Call(ExplorerSlot114.Call(ResourceStrings.GetKey(422890), propertyValue), NewLineProvider.Call()));

                            propertyName = ResourceStrings.GetKey(422929);
                            propertyValue = PropertyContainsChecker.Invoke(DirectoryEntryProperties.Invoke(entry), propertyName) ? BlockPool.Invoke(Holder014.Invoke(PhaseHolder.Invoke(DirectoryEntryProperties.Invoke(entry), propertyName))) : "";
                            // Entries that end with two newline results close a group, so the
                            // attribute list prints as separated blocks.
                            StringBuilderAppender.Invoke(outputBuilder, Aligner.Call(ExplorerSlot114.Call(ResourceStrings.GetKey(422954), propertyValue), NewLineProvider.Call(), NewLineProvider.Call()));

                            propertyName = ResourceStrings.GetKey(422993);
                            propertyValue = PropertyContainsChecker.Invoke(DirectoryEntryProperties.Invoke(entry), propertyName) ? BlockPool.Invoke(Holder014.Invoke(PhaseHolder.Invoke(DirectoryEntryProperties.Invoke(entry), propertyName))) : "";
                            // The character array's length, the slot written and the character
                            // stored there all come from constants. The array goes with the value
                            // to ZoneMarker, and whatever it returns is what gets printed.
                            char[] trimChars = Converter2.CreateCharArray(Constants.GetResourceId(108432));
                            trimChars[Constants.GetResourceId(108436)] = (char)Constants.GetResourceId(108440);
                            StringBuilderAppender.Invoke(outputBuilder, StaticHolder123.Call(ExplorerSlot114.Call(ResourceStrings.GetKey(423022), ZoneMarker.Invoke(propertyValue, trimChars)), NewLineProvider.Call()));

                            propertyName = ResourceStrings.GetKey(423061);
                            propertyValue = PropertyContainsChecker.Invoke(DirectoryEntryProperties.Invoke(entry), propertyName) ? BlockPool.Invoke(Holder014.Invoke(PhaseHolder.Invoke(DirectoryEntryProperties.Invoke(entry), propertyName))) : "";
                            StringBuilderAppender.Invoke(outputBuilder, StaticHolder123.Call(ExplorerSlot114.Call(ResourceStrings.GetKey(423080), propertyValue), NewLineProvider.Call()));

                            propertyName = ResourceStrings.GetKey(423119);
                            propertyValue = PropertyContainsChecker.Invoke(DirectoryEntryProperties.Invoke(entry), propertyName) ? BlockPool.Invoke(Holder014.Invoke(PhaseHolder.Invoke(DirectoryEntryProperties.Invoke(entry), propertyName))) : "";
                            StringBuilderAppender.Invoke(outputBuilder, Aligner.Call(ExplorerSlot114.Call(ResourceStrings.GetKey(423124), propertyValue), NewLineProvider.Call(), NewLineProvider.Call()));

                            propertyName = ResourceStrings.GetKey(357381);
                            propertyValue = PropertyContainsChecker.Invoke(DirectoryEntryProperties.Invoke(entry), propertyName) ? BlockPool.Invoke(Holder014.Invoke(PhaseHolder.Invoke(DirectoryEntryProperties.Invoke(entry), propertyName))) : "";
                            StringBuilderAppender.Invoke(outputBuilder, StaticHolder123.Call(ExplorerSlot114.Call(ResourceStrings.GetKey(423163), propertyValue), NewLineProvider.Call()));

                            // The manager attribute is read into propertyValue and used to look up
                            // another principal. On any failure managerName keeps whatever it held
                            // before this call, which could be a value left from an earlier
                            // report.
                            try
                            {
                                propertyName = ResourceStrings.GetKey(357535);
                                propertyValue = PropertyContainsChecker.Invoke(DirectoryEntryProperties.Invoke(entry), propertyName) ? BlockPool.Invoke(Holder014.Invoke(PhaseHolder.Invoke(DirectoryEntryProperties.Invoke(entry), propertyName))) : "";
                                try
                                {
                                    // A separate context is created for the lookup, and the
                                    // finally releases it through Holder143 even if FindByIdentity
                                    // throws, as long as construction succeeded and the variable
                                    // is non-null.
                                    System.DirectoryServices.AccountManagement.PrincipalContext managerContext = SelfHolder03.Call((System.DirectoryServices.AccountManagement.ContextType)Constants.GetResourceId(108444));
                                    try
                                    {
                                        // The identity type is a constant cast to IdentityType and
                                        // the search value is the raw attribute text. An empty
                                        // attribute value is therefore passed straight to
                                        // FindByIdentity, and any error goes to the inner catch.
                                        MainForm.DirectoryLookup manager = MainForm.DirectoryLookup.FindByIdentity(managerContext, (System.DirectoryServices.AccountManagement.IdentityType)Constants.GetResourceId(108448), propertyValue);
                                        managerName = DescriptionReader.Invoke(manager);
                                    }
                                    finally
                                    {
                                        if (managerContext != null)
                                        {
                                            Holder143.Invoke(managerContext);
                                        }
                                    }
                                }
                                catch
                                {
                                }
                            }
                            catch
                            {
                            }

                            StringBuilderAppender.Invoke(outputBuilder, Aligner.Call(ExplorerSlot114.Call(ResourceStrings.GetKey(423202), managerName), NewLineProvider.Call(), NewLineProvider.Call()));

                            propertyName = ResourceStrings.GetKey(423241);
                            propertyValue = PropertyContainsChecker.Invoke(DirectoryEntryProperties.Invoke(entry), propertyName) ? BlockPool.Invoke(Holder014.Invoke(PhaseHolder.Invoke(DirectoryEntryProperties.Invoke(entry), propertyName))) : "";
                            StringBuilderAppender.Invoke(outputBuilder, StaticHolder123.Call(ExplorerSlot114.Call(ResourceStrings.GetKey(423268), propertyValue), NewLineProvider.Call()));

                            propertyName = ResourceStrings.GetKey(357442);
                            propertyValue = PropertyContainsChecker.Invoke(DirectoryEntryProperties.Invoke(entry), propertyName) ? BlockPool.Invoke(Holder014.Invoke(PhaseHolder.Invoke(DirectoryEntryProperties.Invoke(entry), propertyName))) : "";
                            StringBuilderAppender.Invoke(outputBuilder, StaticHolder123.Call(ExplorerSlot114.Call(ResourceStrings.GetKey(423307), propertyValue), NewLineProvider.Call()));

                            propertyName = ResourceStrings.GetKey(423346);
                            propertyValue = PropertyContainsChecker.Invoke(DirectoryEntryProperties.Invoke(entry), propertyName) ? BlockPool.Invoke(Holder014.Invoke(PhaseHolder.Invoke(DirectoryEntryProperties.Invoke(entry), propertyName))) : "";
                            StringBuilderAppender.Invoke(outputBuilder, StaticHolder123.Call(ExplorerSlot114.Call(ResourceStrings.GetKey(423351), propertyValue), NewLineProvider.Call()));

                            propertyName = ResourceStrings.GetKey(423390);
                            propertyValue = PropertyContainsChecker.Invoke(DirectoryEntryProperties.Invoke(entry), propertyName) ? BlockPool.Invoke(Holder014.Invoke(PhaseHolder.Invoke(DirectoryEntryProperties.Invoke(entry), propertyName))) : "";
                            StringBuilderAppender.Invoke(outputBuilder, StaticHolder123.Call(ExplorerSlot114.Call(ResourceStrings.GetKey(423411), propertyValue), NewLineProvider.Call()));

                            propertyName = ResourceStrings.GetKey(357378);
                            propertyValue = PropertyContainsChecker.Invoke(DirectoryEntryProperties.Invoke(entry), propertyName) ? BlockPool.Invoke(Holder014.Invoke(PhaseHolder.Invoke(DirectoryEntryProperties.Invoke(entry), propertyName))) : "";
                            StringBuilderAppender.Invoke(outputBuilder, Aligner.Call(ExplorerSlot114.Call(ResourceStrings.GetKey(423450), propertyValue), NewLineProvider.Call(), NewLineProvider.Call()));

                            propertyName = ResourceStrings.GetKey(423489);
                            propertyValue = PropertyContainsChecker.Invoke(DirectoryEntryProperties.Invoke(entry), propertyName) ? BlockPool.Invoke(Holder014.Invoke(PhaseHolder.Invoke(DirectoryEntryProperties.Invoke(entry), propertyName))) : "";
                            StringBuilderAppender.Invoke(outputBuilder, StaticHolder123.Call(ExplorerSlot114.Call(ResourceStrings.GetKey(423528), propertyValue), NewLineProvider.Call()));

                            propertyName = ResourceStrings.GetKey(423567);
                            propertyValue = PropertyContainsChecker.Invoke(DirectoryEntryProperties.Invoke(entry), propertyName) ? BlockPool.Invoke(Holder014.Invoke(PhaseHolder.Invoke(DirectoryEntryProperties.Invoke(entry), propertyName))) : "";
                            // Lines through to the end of this group reuse the same label key with
                            // different attributes, so several values print under one repeated
                            // label.
                            StringBuilderAppender.Invoke(outputBuilder, StaticHolder123.Call(ExplorerSlot114.Call(ResourceStrings.GetKey(423528), propertyValue), NewLineProvider.Call()));

                            propertyName = ResourceStrings.GetKey(423608);
                            propertyValue = PropertyContainsChecker.Invoke(DirectoryEntryProperties.Invoke(entry), propertyName) ? BlockPool.Invoke(Holder014.Invoke(PhaseHolder.Invoke(DirectoryEntryProperties.Invoke(entry), propertyName))) : "";
                            StringBuilderAppender.Invoke(outputBuilder, StaticHolder123.Call(ExplorerSlot114.Call(ResourceStrings.GetKey(423528), propertyValue), NewLineProvider.Call()));

                            propertyName = ResourceStrings.GetKey(423649);
                            propertyValue = PropertyContainsChecker.Invoke(DirectoryEntryProperties.Invoke(entry), propertyName) ? BlockPool.Invoke(Holder014.Invoke(PhaseHolder.Invoke(DirectoryEntryProperties.Invoke(entry), propertyName))) : "";
                            StringBuilderAppender.Invoke(outputBuilder, StaticHolder123.Call(ExplorerSlot114.Call(ResourceStrings.GetKey(423528), propertyValue), NewLineProvider.Call()));

                            propertyName = ResourceStrings.GetKey(423690);
                            propertyValue = PropertyContainsChecker.Invoke(DirectoryEntryProperties.Invoke(entry), propertyName) ? BlockPool.Invoke(Holder014.Invoke(PhaseHolder.Invoke(DirectoryEntryProperties.Invoke(entry), propertyName))) : "";
                            StringBuilderAppender.Invoke(outputBuilder, Aligner.Call(ExplorerSlot114.Call(ResourceStrings.GetKey(423528), propertyValue), NewLineProvider.Call(), NewLineProvider.Call()));

                            // The binary attribute's value at a constant index is cast to a byte
                            // array and turned into a SecurityIdentifier from a constant offset.
                            // It prints through ComponentHolder102, and if any of these steps
                            // fails only this line is dropped.
                            try
                            {
                                System.DirectoryServices.PropertyValueCollection sidValues = PhaseHolder.Invoke(DirectoryEntryProperties.Invoke(entry), ResourceStrings.GetKey(357550));
                                byte[] sidBytes = ByteArrayCast.AsByteArray(InstanceHolder025.Invoke(sidValues, Constants.GetResourceId(108452)));
                                System.Security.Principal.SecurityIdentifier securityId = ExplorerSlot116.Call(sidBytes, Constants.GetResourceId(108456));
                                StringBuilderAppender.Invoke(outputBuilder, StaticHolder123.Call(ExplorerSlot114.Call(ResourceStrings.GetKey(423731), ComponentHolder102.Invoke(securityId)), NewLineProvider.Call()));
                            }
                            catch
                            {
                            }

                            propertyName = ResourceStrings.GetKey(160210);
                            propertyValue = PropertyContainsChecker.Invoke(DirectoryEntryProperties.Invoke(entry), propertyName) ? BlockPool.Invoke(Holder014.Invoke(PhaseHolder.Invoke(DirectoryEntryProperties.Invoke(entry), propertyName))) : "";
                            StringBuilderAppender.Invoke(outputBuilder, Aligner.Call(ExplorerSlot114.Call(ResourceStrings.GetKey(423770), propertyValue), NewLineProvider.Call(), NewLineProvider.Call()));

                            propertyName = ResourceStrings.GetKey(423809);
                            propertyValue = PropertyContainsChecker.Invoke(DirectoryEntryProperties.Invoke(entry), propertyName) ? BlockPool.Invoke(Holder014.Invoke(PhaseHolder.Invoke(DirectoryEntryProperties.Invoke(entry), propertyName))) : "";
                            StringBuilderAppender.Invoke(outputBuilder, StaticHolder123.Call(ExplorerSlot114.Call(ResourceStrings.GetKey(423836), propertyValue), NewLineProvider.Call()));

                            propertyName = ResourceStrings.GetKey(423875);
                            propertyValue = PropertyContainsChecker.Invoke(DirectoryEntryProperties.Invoke(entry), propertyName) ? BlockPool.Invoke(Holder014.Invoke(PhaseHolder.Invoke(DirectoryEntryProperties.Invoke(entry), propertyName))) : "";
                            StringBuilderAppender.Invoke(outputBuilder, StaticHolder123.Call(ExplorerSlot114.Call(ResourceStrings.GetKey(423894), propertyValue), NewLineProvider.Call()));

                            propertyName = ResourceStrings.GetKey(423933);
                            propertyValue = PropertyContainsChecker.Invoke(DirectoryEntryProperties.Invoke(entry), propertyName) ? BlockPool.Invoke(Holder014.Invoke(PhaseHolder.Invoke(DirectoryEntryProperties.Invoke(entry), propertyName))) : "";
                            StringBuilderAppender.Invoke(outputBuilder, StaticHolder123.Call(ExplorerSlot114.Call(ResourceStrings.GetKey(423954), propertyValue), NewLineProvider.Call()));

                            propertyName = ResourceStrings.GetKey(423993);
                            propertyValue = PropertyContainsChecker.Invoke(DirectoryEntryProperties.Invoke(entry), propertyName) ? BlockPool.Invoke(Holder014.Invoke(PhaseHolder.Invoke(DirectoryEntryProperties.Invoke(entry), propertyName))) : "";
                            // The final attribute line ends with three newline results, one more
                            // than the group separators, which marks the end of this user's
                            // report.
                            StringBuilderAppender.Invoke(outputBuilder, SelfHolder422.Call(ExplorerSlot114.Call(ResourceStrings.GetKey(424034), propertyValue), NewLineProvider.Call(), NewLineProvider.Call(), NewLineProvider.Call()));
                        }
                        else
                        {
                            // Nothing else runs on this branch; control falls through to the final
                            // return, so the caller gets the same code as after a full report.
                            string notFoundText = ResourceStrings.GetKey(424073);
                            MessageBoxer.Call(notFoundText);
                        }
                    }
                    catch (System.DirectoryServices.AccountManagement.PrincipalServerDownException)
                    {
                        // Only this exception type gets a distinct code. The general catch after
                        // it silently swallows every other directory error, leaving a partly
                        // written report in outputBuilder.
                        return Constants.GetResourceId(108460);
                    }
                    catch (System.Exception)
                    {
                    }
                }
                catch (System.Exception)
                {
                }

                // This is reached after a completed report, a user not found, or any swallowed
                // exception, so the code alone does not tell these outcomes apart.
                return Constants.GetResourceId(108464);
            }
        }
    }
}
