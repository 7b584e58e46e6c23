/*
 * Turns a phase selector and a year-like value into a double day number through polynomial and
 * trigonometric-series terms, then converts that number to a DateTime. ComputePhaseJulianDay and
 * ComputeMeanPhaseJulianDay are two separate static routes to a day number; JulianDayToDateTime is
 * the shared conversion step used after either one. An instance holds only a reference date fixed
 * at construction. GetPhases scans candidate inputs around that date and keeps the converted dates
 * that fall on it, while GetPhaseDateTime returns one date from the mean-phase route.
 */
using System;
using System.Collections.Generic;

namespace App
{
    /// <summary>
    /// Sealed; an instance carries only the date field, so the static members can be called without
    /// constructing one.
    /// </summary>
    public sealed class MoonPhaseCalculator
    {
        /// <summary>
        /// Reference value read by GetPhases and GetPhaseDateTime through WriterHolder.Invoke(ref
        /// date); within this class only the constructors assign it, so one instance keeps
        /// answering for the same date.
        /// </summary>
        DateTime date;
        public MoonPhaseCalculator()
        {
            // The date comes from SharedInstanceHolder086.Invoke() once, at construction; later
            // calls on this instance reuse it rather than asking again.
            date = SharedInstanceHolder086.Invoke();
        }

        public MoonPhaseCalculator(DateTime date)
        {
            // Stored as given, with no check on range or Kind, so any DateTime is accepted.
            this.date = date;
        }
        /// <summary>
        /// Scale applied to every angle sum below before it reaches SineFunction.Invoke or
        /// SelfHolder69.Invoke; as a static readonly field it is read from Constants once, when the
        /// type initializes, and is shared by all instances and static calls.
        /// </summary>
        public static readonly double DegreesToRadians = Constants.GetDouble(11680);
        /// <summary>
        /// Returns the dates of one phase kind whose WriterHolder value matches the instance
        /// date's. It steps candidateYear through a window around that value, converts each
        /// computed day number to a DateTime and keeps the matches, so the list order follows the
        /// scan order.
        /// </summary>
        public List<DateTime> GetPhases(MoonPhaseCalculator.MoonPhase phase)
        {
            var phases = DateTimeListFactory.Invoke();
            // The window starts Constants.GetDouble(8452) below date's WriterHolder value, so
            // candidates a little before the target can still convert to dates that land on it.
            var candidateYear = WriterHolder.Invoke(ref date) - Constants.GetDouble(8452);
            // The upper bound is recomputed from WriterHolder.Invoke(ref date) on each pass; with
            // positive step and window constants the loop runs about (window width / step) times
            // before candidateYear passes the bound.
            while (candidateYear < WriterHolder.Invoke(ref date) + Constants.GetResourceId(8468))
            {
                // Each candidate goes through the full ComputePhaseJulianDay series and then the
                // conversion; if JulianDayToDateTime throws, GetPhases returns nothing and the
                // exception propagates.
                var phaseDate = JulianDayToDateTime(ComputePhaseJulianDay(candidateYear, phase));
                if (!StaticHolder047.Apply(phases, phaseDate))
                {
                    // Candidates near the window edges can convert to dates with a different
                    // WriterHolder value from date's; this comparison discards them, so only dates
                    // matching the instance's own value are appended.
                    if (WriterHolder.Invoke(ref phaseDate) == WriterHolder.Invoke(ref date))
                    {
                        // This is the only place the method passes a date to the list, after both
                        // the StaticHolder047 test and the WriterHolder comparison have let it
                        // through.
                        StaticHolder041.Apply(phases, phaseDate);
                    }
                }
                // The step sets how many candidates, and so how many full ComputePhaseJulianDay
                // evaluations, one GetPhases call costs.
                candidateYear += Constants.GetDouble(8460);
            }
            // The list can be empty when no candidate passes both checks.
            return phases;
        }

        /// <summary>
        /// Static and independent of any instance: builds a lunation count from year and phase,
        /// derives centuries from it, then computes an eccentricity factor, four angles and
        /// fourteen planetary arguments. The result is a polynomial in lunation and centuries plus
        /// three corrections: a planetary sum, a phase-specific periodic sum and, for quarters
        /// only, an extra correction.
        /// </summary>
        public static double ComputePhaseJulianDay(double year, MoonPhaseCalculator.MoonPhase phase)
        {
            // Most of these initial values are overwritten before use; quarterCorrection keeps its
            // initial value for NewMoon and FullMoon, and periodicCorrection and quarterCorrection
            // both keep theirs if phase holds a byte that matches no case.
            var lunation = Constants.GetDouble(8472);
            var centuries = Constants.GetDouble(8480);
            var sunAnomaly = Constants.GetDouble(8488);
            var moonAnomaly = Constants.GetDouble(8496);
            var latitudeArgument = Constants.GetDouble(8504);
            var nodeLongitude = Constants.GetDouble(8512);
            var quarterCorrection = Constants.GetDouble(8520);
            double[] planetaryArguments;
            var planetaryCorrection = Constants.GetDouble(8528);
            var periodicCorrection = Constants.GetDouble(8536);
            var eccentricity = Constants.GetDouble(8544);
            // The array length comes from Constants.GetResourceId(8552) and the fourteen writes
            // below take their indices from the same source, so the length must exceed the largest
            // of those indices or the writes throw IndexOutOfRangeException.
            planetaryArguments = DoubleArrayFactory.CreateDoubleArray(Constants.GetResourceId(8552));
            // ComponentHolder081 is applied to a scaled offset of year, then the phase's byte
            // value times a constant is added, so NewMoon (0) adds nothing and LastQuarter (3)
            // adds three times that constant; the enum order therefore fixes each phase's offset.
            lunation = ComponentHolder081.Invoke((year - Constants.GetDouble(8556)) * Constants.GetDouble(8564)) + (byte)phase * Constants.GetDouble(8572);
            // centuries feeds every quadratic and higher term below, so it has to be computed
            // before eccentricity and the angles.
            centuries = lunation / Constants.GetDouble(8580);
            // eccentricity is a quadratic in centuries; later terms multiply by it once, or twice
            // for the squared terms.
            eccentricity = Constants.GetDouble(8588) - centuries * (Constants.GetDouble(8596) - Constants.GetDouble(8604) * centuries);
            // Each angle is linear in lunation plus small terms in powers of centuries, and is
            // scaled by DegreesToRadians before any SineFunction.Invoke call.
            sunAnomaly = DegreesToRadians * (Constants.GetDouble(8612) + Constants.GetDouble(8620) * lunation - centuries * centuries * (Constants.GetDouble(8628) - Constants.GetDouble(8636) * centuries));
            moonAnomaly = DegreesToRadians * (Constants.GetDouble(8644) + Constants.GetDouble(8652) * lunation + centuries * centuries * (Constants.GetDouble(8660) + Constants.GetDouble(8668) * centuries - Constants.GetDouble(8676) * centuries * centuries));
            latitudeArgument = DegreesToRadians * (Constants.GetDouble(8684) + Constants.GetDouble(8692) * lunation + centuries * centuries * (Constants.GetDouble(8700) + Constants.GetDouble(8708) * centuries - Constants.GetDouble(8716) * centuries * centuries));
            // nodeLongitude is the only angle whose lunation term is subtracted; each switch
            // branch uses it in exactly one term.
            nodeLongitude = DegreesToRadians * (Constants.GetDouble(8724) - Constants.GetDouble(8732) * lunation + centuries * centuries * (Constants.GetDouble(8740) + Constants.GetDouble(8748) * centuries));
            // Only this first planetary argument carries a centuries-squared term; the other
            // thirteen are linear in lunation.
            planetaryArguments[Constants.GetResourceId(8756)] = DegreesToRadians * (Constants.GetDouble(8760) + Constants.GetDouble(8768) * lunation - Constants.GetDouble(8776) * centuries * centuries);
            planetaryArguments[Constants.GetResourceId(8784)] = DegreesToRadians * (Constants.GetDouble(8788) + Constants.GetDouble(8796) * lunation);
            planetaryArguments[Constants.GetResourceId(8804)] = DegreesToRadians * (Constants.GetDouble(8808) + Constants.GetDouble(8816) * lunation);
            planetaryArguments[Constants.GetResourceId(8824)] = DegreesToRadians * (Constants.GetDouble(8828) + Constants.GetDouble(8836) * lunation);
            planetaryArguments[Constants.GetResourceId(8844)] = DegreesToRadians * (Constants.GetDouble(8848) + Constants.GetDouble(8856) * lunation);
            planetaryArguments[Constants.GetResourceId(8864)] = DegreesToRadians * (Constants.GetDouble(8868) + Constants.GetDouble(8876) * lunation);
            planetaryArguments[Constants.GetResourceId(8884)] = DegreesToRadians * (Constants.GetDouble(8888) + Constants.GetDouble(8896) * lunation);
            planetaryArguments[Constants.GetResourceId(8904)] = DegreesToRadians * (Constants.GetDouble(8908) + Constants.GetDouble(8916) * lunation);
            planetaryArguments[Constants.GetResourceId(8924)] = DegreesToRadians * (Constants.GetDouble(8928) + Constants.GetDouble(8936) * lunation);
            planetaryArguments[Constants.GetResourceId(8944)] = DegreesToRadians * (Constants.GetDouble(8948) + Constants.GetDouble(8956) * lunation);
            planetaryArguments[Constants.GetResourceId(8964)] = DegreesToRadians * (Constants.GetDouble(8968) + Constants.GetDouble(8976) * lunation);
            planetaryArguments[Constants.GetResourceId(8984)] = DegreesToRadians * (Constants.GetDouble(8988) + Constants.GetDouble(8996) * lunation);
            planetaryArguments[Constants.GetResourceId(9004)] = DegreesToRadians * (Constants.GetDouble(9008) + Constants.GetDouble(9016) * lunation);
            planetaryArguments[Constants.GetResourceId(9024)] = DegreesToRadians * (Constants.GetDouble(9028) + Constants.GetDouble(9036) * lunation);
            // Fourteen weighted SineFunction terms, one per planetary argument, summed and scaled
            // by one overall factor; the formula is the same for every phase and differs only
            // through lunation.
            planetaryCorrection = Constants.GetDouble(9044) * (Constants.GetDouble(9052) * SineFunction.Invoke(planetaryArguments[Constants.GetResourceId(9060)]) + Constants.GetDouble(9064) * SineFunction.Invoke(planetaryArguments[Constants.GetResourceId(9072)]) + Constants.GetDouble(9076) * SineFunction.Invoke(planetaryArguments[Constants.GetResourceId(9084)]) + Constants.GetDouble(9088) * SineFunction.Invoke(planetaryArguments[Constants.GetResourceId(9096)]) + Constants.GetDouble(9100) * SineFunction.Invoke(planetaryArguments[Constants.GetResourceId(9108)]) + Constants.GetDouble(9112) * SineFunction.Invoke(planetaryArguments[Constants.GetResourceId(9120)]) + Constants.GetDouble(9124) * SineFunction.Invoke(planetaryArguments[Constants.GetResourceId(9132)]) + Constants.GetDouble(9136) * SineFunction.Invoke(planetaryArguments[Constants.GetResourceId(9144)]) + Constants.GetDouble(9148) * SineFunction.Invoke(planetaryArguments[Constants.GetResourceId(9156)]) + Constants.GetDouble(9160) * SineFunction.Invoke(planetaryArguments[Constants.GetResourceId(9168)]) + Constants.GetDouble(9172) * SineFunction.Invoke(planetaryArguments[Constants.GetResourceId(9180)]) + Constants.GetDouble(9184) * SineFunction.Invoke(planetaryArguments[Constants.GetResourceId(9192)]) + Constants.GetDouble(9196) * SineFunction.Invoke(planetaryArguments[Constants.GetResourceId(9204)]) + Constants.GetDouble(9208) * SineFunction.Invoke(planetaryArguments[Constants.GetResourceId(9216)]));
            // The switch is driven by this copy; phase itself is read again inside the quarter
            // branch for the sign test.
            MoonPhaseCalculator.MoonPhase selectedPhase = phase;
            switch (selectedPhase)
            {
                // The NewMoon sum has twenty-five terms split over two statements: newMoonTerms
                // holds the first thirteen and the next line adds twelve more, including the
                // single nodeLongitude term.
                case MoonPhaseCalculator.MoonPhase.NewMoon:
                    var newMoonTerms = -(Constants.GetDouble(9220) * SineFunction.Invoke(moonAnomaly)) + Constants.GetDouble(9228) * eccentricity * SineFunction.Invoke(sunAnomaly) + Constants.GetDouble(9236) * SineFunction.Invoke(Constants.GetDouble(9244) * moonAnomaly) + Constants.GetDouble(9252) * SineFunction.Invoke(Constants.GetDouble(9260) * latitudeArgument) + Constants.GetDouble(9268) * eccentricity * SineFunction.Invoke(moonAnomaly - sunAnomaly) - Constants.GetDouble(9276) * eccentricity * SineFunction.Invoke(moonAnomaly + sunAnomaly) + Constants.GetDouble(9284) * eccentricity * eccentricity * SineFunction.Invoke(Constants.GetDouble(9292) * sunAnomaly) - Constants.GetDouble(9300) * SineFunction.Invoke(moonAnomaly - Constants.GetDouble(9308) * latitudeArgument) - Constants.GetDouble(9316) * SineFunction.Invoke(moonAnomaly + Constants.GetDouble(9324) * latitudeArgument) + Constants.GetDouble(9332) * eccentricity * SineFunction.Invoke(Constants.GetDouble(9340) * moonAnomaly + sunAnomaly) - Constants.GetDouble(9348) * SineFunction.Invoke(Constants.GetDouble(9356) * moonAnomaly) + Constants.GetDouble(9364) * eccentricity * SineFunction.Invoke(sunAnomaly + Constants.GetDouble(9372) * latitudeArgument) + Constants.GetDouble(9380) * eccentricity * SineFunction.Invoke(sunAnomaly - Constants.GetDouble(9388) * latitudeArgument);
                    periodicCorrection = newMoonTerms - Constants.GetDouble(9396) * eccentricity * SineFunction.Invoke(Constants.GetDouble(9404) * moonAnomaly - sunAnomaly) - Constants.GetDouble(9412) * SineFunction.Invoke(nodeLongitude) - Constants.GetDouble(9420) * SineFunction.Invoke(moonAnomaly + Constants.GetDouble(9428) * sunAnomaly) + Constants.GetDouble(9436) * SineFunction.Invoke(Constants.GetDouble(9444) * moonAnomaly - Constants.GetDouble(9452) * latitudeArgument) + Constants.GetDouble(9460) * SineFunction.Invoke(Constants.GetDouble(9468) * sunAnomaly) + Constants.GetDouble(9476) * SineFunction.Invoke(moonAnomaly + sunAnomaly - Constants.GetDouble(9484) * latitudeArgument) + Constants.GetDouble(9492) * SineFunction.Invoke(Constants.GetDouble(9500) * moonAnomaly + Constants.GetDouble(9508) * latitudeArgument) - Constants.GetDouble(9516) * SineFunction.Invoke(moonAnomaly + sunAnomaly + Constants.GetDouble(9524) * latitudeArgument) + Constants.GetDouble(9532) * SineFunction.Invoke(moonAnomaly - sunAnomaly + Constants.GetDouble(9540) * latitudeArgument) - Constants.GetDouble(9548) * SineFunction.Invoke(moonAnomaly - sunAnomaly - Constants.GetDouble(9556) * latitudeArgument) - Constants.GetDouble(9564) * SineFunction.Invoke(Constants.GetDouble(9572) * moonAnomaly + sunAnomaly) + Constants.GetDouble(9580) * SineFunction.Invoke(Constants.GetDouble(9588) * moonAnomaly);
                    break;
                // FullMoon repeats the NewMoon argument pattern term for term, and only the
                // coefficients drawn from Constants differ; a change to one branch's argument list
                // should be checked against the other.
                case MoonPhaseCalculator.MoonPhase.FullMoon:
                    var fullMoonTerms = -(Constants.GetDouble(9596) * SineFunction.Invoke(moonAnomaly)) + Constants.GetDouble(9604) * eccentricity * SineFunction.Invoke(sunAnomaly) + Constants.GetDouble(9612) * SineFunction.Invoke(Constants.GetDouble(9620) * moonAnomaly) + Constants.GetDouble(9628) * SineFunction.Invoke(Constants.GetDouble(9636) * latitudeArgument) + Constants.GetDouble(9644) * eccentricity * SineFunction.Invoke(moonAnomaly - sunAnomaly) - Constants.GetDouble(9652) * eccentricity * SineFunction.Invoke(moonAnomaly + sunAnomaly) + Constants.GetDouble(9660) * eccentricity * eccentricity * SineFunction.Invoke(Constants.GetDouble(9668) * sunAnomaly) - Constants.GetDouble(9676) * SineFunction.Invoke(moonAnomaly - Constants.GetDouble(9684) * latitudeArgument) - Constants.GetDouble(9692) * SineFunction.Invoke(moonAnomaly + Constants.GetDouble(9700) * latitudeArgument) + Constants.GetDouble(9708) * eccentricity * SineFunction.Invoke(Constants.GetDouble(9716) * moonAnomaly + sunAnomaly) - Constants.GetDouble(9724) * SineFunction.Invoke(Constants.GetDouble(9732) * moonAnomaly) + Constants.GetDouble(9740) * eccentricity * SineFunction.Invoke(sunAnomaly + Constants.GetDouble(9748) * latitudeArgument) + Constants.GetDouble(9756) * eccentricity * SineFunction.Invoke(sunAnomaly - Constants.GetDouble(9764) * latitudeArgument);
                    periodicCorrection = fullMoonTerms - Constants.GetDouble(9772) * eccentricity * SineFunction.Invoke(Constants.GetDouble(9780) * moonAnomaly - sunAnomaly) - Constants.GetDouble(9788) * SineFunction.Invoke(nodeLongitude) - Constants.GetDouble(9796) * SineFunction.Invoke(moonAnomaly + Constants.GetDouble(9804) * sunAnomaly) + Constants.GetDouble(9812) * SineFunction.Invoke(Constants.GetDouble(9820) * moonAnomaly - Constants.GetDouble(9828) * latitudeArgument) + Constants.GetDouble(9836) * SineFunction.Invoke(Constants.GetDouble(9844) * sunAnomaly) + Constants.GetDouble(9852) * SineFunction.Invoke(moonAnomaly + sunAnomaly - Constants.GetDouble(9860) * latitudeArgument) + Constants.GetDouble(9868) * SineFunction.Invoke(Constants.GetDouble(9876) * moonAnomaly + Constants.GetDouble(9884) * latitudeArgument) - Constants.GetDouble(9892) * SineFunction.Invoke(moonAnomaly + sunAnomaly + Constants.GetDouble(9900) * latitudeArgument) + Constants.GetDouble(9908) * SineFunction.Invoke(moonAnomaly - sunAnomaly + Constants.GetDouble(9916) * latitudeArgument) - Constants.GetDouble(9924) * SineFunction.Invoke(moonAnomaly - sunAnomaly - Constants.GetDouble(9932) * latitudeArgument) - Constants.GetDouble(9940) * SineFunction.Invoke(Constants.GetDouble(9948) * moonAnomaly + sunAnomaly) + Constants.GetDouble(9956) * SineFunction.Invoke(Constants.GetDouble(9964) * moonAnomaly);
                    break;
                // FirstQuarter and LastQuarter share one twenty-five-term periodic sum with two
                // terms weighted by eccentricity squared; the only difference between the two
                // quarters is the sign of quarterCorrection.
                case MoonPhaseCalculator.MoonPhase.FirstQuarter:
                case MoonPhaseCalculator.MoonPhase.LastQuarter:
                    var quarterTerms = -(Constants.GetDouble(9972) * SineFunction.Invoke(moonAnomaly)) + Constants.GetDouble(9980) * eccentricity * SineFunction.Invoke(sunAnomaly) - Constants.GetDouble(9988) * eccentricity * SineFunction.Invoke(moonAnomaly + sunAnomaly) + Constants.GetDouble(9996) * SineFunction.Invoke(Constants.GetDouble(10004) * moonAnomaly) + Constants.GetDouble(10012) * SineFunction.Invoke(Constants.GetDouble(10020) * latitudeArgument) + Constants.GetDouble(10028) * eccentricity * SineFunction.Invoke(moonAnomaly - sunAnomaly) + Constants.GetDouble(10036) * eccentricity * eccentricity * SineFunction.Invoke(Constants.GetDouble(10044) * sunAnomaly) - Constants.GetDouble(10052) * SineFunction.Invoke(moonAnomaly - Constants.GetDouble(10060) * latitudeArgument) - Constants.GetDouble(10068) * SineFunction.Invoke(moonAnomaly + Constants.GetDouble(10076) * latitudeArgument) - Constants.GetDouble(10084) * SineFunction.Invoke(Constants.GetDouble(10092) * moonAnomaly) - Constants.GetDouble(10100) * eccentricity * SineFunction.Invoke(Constants.GetDouble(10108) * moonAnomaly - sunAnomaly) + Constants.GetDouble(10116) * eccentricity * SineFunction.Invoke(sunAnomaly + Constants.GetDouble(10124) * latitudeArgument) + Constants.GetDouble(10132) * eccentricity * SineFunction.Invoke(sunAnomaly - Constants.GetDouble(10140) * latitudeArgument);
                    periodicCorrection = quarterTerms - Constants.GetDouble(10148) * eccentricity * eccentricity * SineFunction.Invoke(moonAnomaly + Constants.GetDouble(10156) * sunAnomaly) + Constants.GetDouble(10164) * eccentricity * SineFunction.Invoke(Constants.GetDouble(10172) * moonAnomaly + sunAnomaly) - Constants.GetDouble(10180) * SineFunction.Invoke(nodeLongitude) - Constants.GetDouble(10188) * SineFunction.Invoke(moonAnomaly - sunAnomaly - Constants.GetDouble(10196) * latitudeArgument) + Constants.GetDouble(10204) * SineFunction.Invoke(Constants.GetDouble(10212) * moonAnomaly + Constants.GetDouble(10220) * latitudeArgument) - Constants.GetDouble(10228) * SineFunction.Invoke(moonAnomaly + sunAnomaly + Constants.GetDouble(10236) * latitudeArgument) + Constants.GetDouble(10244) * SineFunction.Invoke(moonAnomaly - Constants.GetDouble(10252) * sunAnomaly) + Constants.GetDouble(10260) * SineFunction.Invoke(moonAnomaly + sunAnomaly - Constants.GetDouble(10268) * latitudeArgument) + Constants.GetDouble(10276) * SineFunction.Invoke(Constants.GetDouble(10284) * sunAnomaly) + Constants.GetDouble(10292) * SineFunction.Invoke(Constants.GetDouble(10300) * moonAnomaly - Constants.GetDouble(10308) * latitudeArgument) + Constants.GetDouble(10316) * SineFunction.Invoke(moonAnomaly - sunAnomaly + Constants.GetDouble(10324) * latitudeArgument) - Constants.GetDouble(10332) * SineFunction.Invoke(Constants.GetDouble(10340) * moonAnomaly + sunAnomaly);
                    // quarterCorrection is a constant plus five SelfHolder69 terms of the same
                    // angles, one of them weighted by eccentricity; this branch is the only one
                    // that assigns it.
                    quarterCorrection = Constants.GetDouble(10348) - Constants.GetDouble(10356) * eccentricity * SelfHolder69.Invoke(sunAnomaly) + Constants.GetDouble(10364) * SelfHolder69.Invoke(moonAnomaly) - Constants.GetDouble(10372) * SelfHolder69.Invoke(moonAnomaly - sunAnomaly) + Constants.GetDouble(10380) * SelfHolder69.Invoke(moonAnomaly + sunAnomaly) + Constants.GetDouble(10388) * SelfHolder69.Invoke(Constants.GetDouble(10396) * latitudeArgument);
                    // Only FirstQuarter (1) and LastQuarter (3) reach this test, so the constant
                    // it compares the raw byte against decides which of the two gets the negated
                    // correction.
                    if ((byte)phase == Constants.GetResourceId(10404))
                    {
                        quarterCorrection = -quarterCorrection;
                    }
                    break;
            }
            // The sum is a constant, a lunation term and three Holder1152 terms of centuries with
            // constant second arguments, plus the three corrections. For NewMoon and FullMoon,
            // quarterCorrection still holds Constants.GetDouble(8520), so that value enters their
            // results as well.
            return Constants.GetDouble(10408) + Constants.GetDouble(10416) * lunation + Constants.GetDouble(10424) * Holder1152.Invoke(centuries, Constants.GetDouble(10432)) - Constants.GetDouble(10440) * Holder1152.Invoke(centuries, Constants.GetDouble(10448)) + Constants.GetDouble(10456) * Holder1152.Invoke(centuries, Constants.GetDouble(10464)) + periodicCorrection + planetaryCorrection + quarterCorrection;
        }
        /// <summary>
        /// Byte-backed, with values 0 to 3 in declaration order; ComputePhaseJulianDay uses the
        /// numeric value directly, both in the lunation offset and in the quarter sign test, so
        /// reordering the members changes the computed dates.
        /// </summary>
        public enum MoonPhase : byte
        {
            NewMoon,
            FirstQuarter,
            FullMoon,
            LastQuarter
        }

        /// <summary>
        /// Shifts the input and splits it into a ComponentHolder081 part and a remaining fraction.
        /// It applies an alpha adjustment only above a threshold, then derives the year, month and
        /// day indices by successive divisions and carries the fraction into the day. SegmentHolder
        /// then breaks that day into time-of-day fields.
        /// </summary>
        public static DateTime JulianDayToDateTime(double julianDay)
        {
            var shifted = julianDay + Constants.GetDouble(10472);
            // fraction is shifted minus integerPart; it is added back to day later so that the
            // time of day survives the integer calendar arithmetic.
            double integerPart = ComponentHolder081.Invoke(shifted), adjusted, shiftedDays, yearIndex, daysInYears, fraction = shifted - integerPart;
            // Inputs below the threshold skip the alpha adjustment and use integerPart unchanged;
            // the branch affects only adjusted.
            if (integerPart >= Constants.GetDouble(10480))
            {
                double alpha = ComponentHolder081.Invoke((integerPart - Constants.GetDouble(10488)) / Constants.GetDouble(10496));
                adjusted = integerPart + Constants.GetDouble(10504) + alpha - ComponentHolder081.Invoke(alpha / Constants.GetDouble(10512));
            }
            else
            {
                adjusted = integerPart;
            }
            shiftedDays = adjusted + Constants.GetDouble(10520);
            // yearIndex, daysInYears and monthIndex must be computed in this order: daysInYears
            // removes the days covered by yearIndex, and monthIndex is taken from what remains.
            yearIndex = ComponentHolder081.Invoke((shiftedDays - Constants.GetDouble(10528)) / Constants.GetDouble(10536));
            daysInYears = ComponentHolder081.Invoke(Constants.GetDouble(10544) * yearIndex);
            var monthIndex = ComponentHolder081.Invoke((shiftedDays - daysInYears) / Constants.GetDouble(10552));
            // day keeps the fraction; the (int)(day) cast in the constructor call drops it for the
            // day of month, while SegmentHolder uses the full value for the time fields.
            var day = shiftedDays - daysInYears - ComponentHolder081.Invoke(Constants.GetDouble(10560) * monthIndex) + fraction;
            int month, year;
            // Only a monthIndex below one constant, or equal to one of two others, maps to a
            // month; any other value throws the object built by Holder109.Invoke from a resource
            // string, so bad input surfaces as an exception.
            if (monthIndex < Constants.GetDouble(10568))
            {
                month = (int)(monthIndex - Constants.GetDouble(10576));
            }
            else if (monthIndex == Constants.GetDouble(10584) || (monthIndex == Constants.GetDouble(10592)))
            {
                month = (int)(monthIndex - Constants.GetDouble(10600));
            }
            else
            {
                throw Holder109.Invoke(ResourceStrings.GetKey(9323));
            }
            // year is derived from yearIndex with one of two offsets chosen by month; a month that
            // matches neither test throws in the same way as above.
            if (month > Constants.GetResourceId(10608))
            {
                year = (int)(yearIndex - Constants.GetDouble(10612));
            }
            else if (month == Constants.GetResourceId(10620) || (month == Constants.GetResourceId(10624)))
            {
                year = (int)(yearIndex - Constants.GetDouble(10628));
            }
            else
            {
                throw Holder109.Invoke(ResourceStrings.GetKey(9374));
            }
            // The four values read from timeOfDay through HourHolder, SelfHolder042, JitterBuffer
            // and ArgumentBuffer fill the hour, minute, second and millisecond positions of the
            // constructor below.
            var timeOfDay = SegmentHolder.Invoke(day);
            // This DateTime overload also takes a Calendar from SelfHolder136 and a DateTimeKind
            // cast from a constant; it throws ArgumentOutOfRangeException if any field is outside
            // that calendar's valid range, for example a day of 0.
            return new DateTime(year, month, (int)(day), HourHolder.Invoke(ref timeOfDay), SelfHolder042.Invoke(ref timeOfDay), JitterBuffer.Invoke(ref timeOfDay), ArgumentBuffer.Invoke(ref timeOfDay), (System.Globalization.Calendar)(SelfHolder136.Invoke()), (System.DateTimeKind)(Constants.GetResourceId(10636)));
        }
        /// <summary>
        /// Uses the same byte values 0 to 3 as MoonPhase but is a separate type, so the two cannot
        /// be passed for each other without a cast; ComputeMeanPhaseJulianDay compares its byte
        /// value.
        /// </summary>
        public enum MeanPhase : byte
        {
            NewMoon2,
            FirstQuarter2,
            FullMoon2,
            LastQuarter2
        }

        /// <summary>
        /// Passes the instance date's WriterHolder value as the year argument and returns a single
        /// converted DateTime, with no scanning or filtering as in GetPhases.
        /// </summary>
        public DateTime GetPhaseDateTime(MoonPhaseCalculator.MeanPhase phase)
        {
            return JulianDayToDateTime(ComputeMeanPhaseJulianDay(WriterHolder.Invoke(ref date), phase));
        }

        /// <summary>
        /// Picks one of two polynomial sets by comparing year with a threshold and evaluates a
        /// quartic in millennia for the requested phase. It then adds a periodic sum of twenty-four
        /// SelfHolder69 terms, divided by lambdaCorrection.
        /// </summary>
        public static double ComputeMeanPhaseJulianDay(double year, MoonPhaseCalculator.MeanPhase phase)
        {
            double millennia, meanJulianDay;
            // The branches also differ in how millennia is formed: above the threshold,
            // ComponentHolder081 of year is offset and then divided; below it, that value is only
            // divided, each branch using its own constant.
            if (year >= Constants.GetDouble(10640))
            {
                millennia = (ComponentHolder081.Invoke(year) - Constants.GetDouble(10648)) / Constants.GetDouble(10656);
                // Phase 0 is compared literally and the others against Constants.GetResourceId
                // values; a byte that matches none returns a constant at once and skips the
                // correction below.
                if ((byte)phase == 0)
                {
                    // Each quartic has the form a + b·m + c·m² − d·m³ − e·m⁴ with m = millennia;
                    // at m = 0 it reduces to the leading constant a.
                    meanJulianDay = Constants.GetDouble(10664) + Constants.GetDouble(10672) * millennia + Constants.GetDouble(10680) * (millennia * millennia) - Constants.GetDouble(10688) * (millennia * millennia * millennia) - Constants.GetDouble(10696) * (millennia * millennia * millennia * millennia);
                }
                else if ((byte)phase == Constants.GetResourceId(10704))
                {
                    meanJulianDay = Constants.GetDouble(10708) + Constants.GetDouble(10716) * millennia + Constants.GetDouble(10724) * (millennia * millennia) - Constants.GetDouble(10732) * (millennia * millennia * millennia) - Constants.GetDouble(10740) * (millennia * millennia * millennia * millennia);
                }
                else if ((byte)phase == Constants.GetResourceId(10748))
                {
                    meanJulianDay = Constants.GetDouble(10752) + Constants.GetDouble(10760) * millennia + Constants.GetDouble(10768) * (millennia * millennia) - Constants.GetDouble(10776) * (millennia * millennia * millennia) - Constants.GetDouble(10784) * (millennia * millennia * millennia * millennia);
                }
                else if ((byte)phase == Constants.GetResourceId(10792))
                {
                    meanJulianDay = Constants.GetDouble(10796) + Constants.GetDouble(10804) * millennia + Constants.GetDouble(10812) * (millennia * millennia) - Constants.GetDouble(10820) * (millennia * millennia * millennia) - Constants.GetDouble(10828) * (millennia * millennia * millennia * millennia);
                }
                else
                {
                    // This early return gets no periodic correction, unlike every matched phase.
                    return Constants.GetDouble(10836);
                }
            }
            else
            {
                millennia = ComponentHolder081.Invoke(year) / Constants.GetDouble(10844);
                if ((byte)phase == 0)
                {
                    meanJulianDay = Constants.GetDouble(10852) + Constants.GetDouble(10860) * millennia + Constants.GetDouble(10868) * (millennia * millennia) - Constants.GetDouble(10876) * (millennia * millennia * millennia) - Constants.GetDouble(10884) * (millennia * millennia * millennia * millennia);
                }
                else if ((byte)phase == Constants.GetResourceId(10892))
                {
                    meanJulianDay = Constants.GetDouble(10896) + Constants.GetDouble(10904) * millennia + Constants.GetDouble(10912) * (millennia * millennia) - Constants.GetDouble(10920) * (millennia * millennia * millennia) - Constants.GetDouble(10928) * (millennia * millennia * millennia * millennia);
                }
                else if ((byte)phase == Constants.GetResourceId(10936))
                {
                    meanJulianDay = Constants.GetDouble(10940) + Constants.GetDouble(10948) * millennia + Constants.GetDouble(10956) * (millennia * millennia) - Constants.GetDouble(10964) * (millennia * millennia * millennia) - Constants.GetDouble(10972) * (millennia * millennia * millennia * millennia);
                }
                else if ((byte)phase == Constants.GetResourceId(10980))
                {
                    meanJulianDay = Constants.GetDouble(10984) + Constants.GetDouble(10992) * millennia + Constants.GetDouble(11000) * (millennia * millennia) - Constants.GetDouble(11008) * (millennia * millennia * millennia) - Constants.GetDouble(11016) * (millennia * millennia * millennia * millennia);
                }
                else
                {
                    return Constants.GetDouble(11024);
                }
            }
            // centuries is measured from meanJulianDay, so the correction depends on the chosen
            // branch's mean result rather than on year directly.
            var centuries = (meanJulianDay - Constants.GetDouble(11032)) / Constants.GetDouble(11040);
            var angle = Constants.GetDouble(11048) * centuries - Constants.GetDouble(11056);
            // lambdaCorrection is a constant plus two SelfHolder69 terms, of angle and of a
            // multiple of angle; because it divides periodicSum in the return, its size scales the
            // whole correction.
            var lambdaCorrection = Constants.GetDouble(11064) + Constants.GetDouble(11072) * SelfHolder69.Invoke(angle * DegreesToRadians) + Constants.GetDouble(11080) * SelfHolder69.Invoke(Constants.GetDouble(11088) * angle * DegreesToRadians);

            // Twenty-four terms in all, twelve here in partialSum and twelve more in the next
            // statement; each is a weight times SelfHolder69 of a fixed angle plus a rate times
            // centuries, both scaled by DegreesToRadians.
            var partialSum = Constants.GetDouble(11096) * SelfHolder69.Invoke(DegreesToRadians * Constants.GetDouble(11104) + DegreesToRadians * (Constants.GetDouble(11112) * centuries)) + Constants.GetDouble(11120) * SelfHolder69.Invoke(DegreesToRadians * Constants.GetDouble(11128) + DegreesToRadians * (Constants.GetDouble(11136) * centuries)) + Constants.GetDouble(11144) * SelfHolder69.Invoke(DegreesToRadians * Constants.GetDouble(11152) + DegreesToRadians * (Constants.GetDouble(11160) * centuries)) + Constants.GetDouble(11168) * SelfHolder69.Invoke(DegreesToRadians * Constants.GetDouble(11176) + DegreesToRadians * (Constants.GetDouble(11184) * centuries)) + Constants.GetDouble(11192) * SelfHolder69.Invoke(DegreesToRadians * Constants.GetDouble(11200) + DegreesToRadians * (Constants.GetDouble(11208) * centuries)) + Constants.GetDouble(11216) * SelfHolder69.Invoke(DegreesToRadians * Constants.GetDouble(11224) + DegreesToRadians * (Constants.GetDouble(11232) * centuries)) + Constants.GetDouble(11240) * SelfHolder69.Invoke(DegreesToRadians * Constants.GetDouble(11248) + DegreesToRadians * (Constants.GetDouble(11256) * centuries)) + Constants.GetDouble(11264) * SelfHolder69.Invoke(DegreesToRadians * Constants.GetDouble(11272) + DegreesToRadians * (Constants.GetDouble(11280) * centuries)) + Constants.GetDouble(11288) * SelfHolder69.Invoke(DegreesToRadians * Constants.GetDouble(11296) + DegreesToRadians * (Constants.GetDouble(11304) * centuries)) + Constants.GetDouble(11312) * SelfHolder69.Invoke(DegreesToRadians * Constants.GetDouble(11320) + DegreesToRadians * (Constants.GetDouble(11328) * centuries)) + Constants.GetDouble(11336) * SelfHolder69.Invoke(DegreesToRadians * Constants.GetDouble(11344) + DegreesToRadians * (Constants.GetDouble(11352) * centuries)) + Constants.GetDouble(11360) * SelfHolder69.Invoke(DegreesToRadians * Constants.GetDouble(11368) + DegreesToRadians * (Constants.GetDouble(11376) * centuries));

            var periodicSum = partialSum + Constants.GetDouble(11384) * SelfHolder69.Invoke(DegreesToRadians * Constants.GetDouble(11392) + DegreesToRadians * (Constants.GetDouble(11400) * centuries)) + Constants.GetDouble(11408) * SelfHolder69.Invoke(DegreesToRadians * Constants.GetDouble(11416) + DegreesToRadians * (Constants.GetDouble(11424) * centuries)) + Constants.GetDouble(11432) * SelfHolder69.Invoke(DegreesToRadians * Constants.GetDouble(11440) + DegreesToRadians * (Constants.GetDouble(11448) * centuries)) + Constants.GetDouble(11456) * SelfHolder69.Invoke(DegreesToRadians * Constants.GetDouble(11464) + DegreesToRadians * (Constants.GetDouble(11472) * centuries)) + Constants.GetDouble(11480) * SelfHolder69.Invoke(DegreesToRadians * Constants.GetDouble(11488) + DegreesToRadians * (Constants.GetDouble(11496) * centuries)) + Constants.GetDouble(11504) * SelfHolder69.Invoke(DegreesToRadians * Constants.GetDouble(11512) + DegreesToRadians * (Constants.GetDouble(11520) * centuries)) + Constants.GetDouble(11528) * SelfHolder69.Invoke(DegreesToRadians * Constants.GetDouble(11536) + DegreesToRadians * (Constants.GetDouble(11544) * centuries)) + Constants.GetDouble(11552) * SelfHolder69.Invoke(DegreesToRadians * Constants.GetDouble(11560) + DegreesToRadians * (Constants.GetDouble(11568) * centuries)) + Constants.GetDouble(11576) * SelfHolder69.Invoke(DegreesToRadians * Constants.GetDouble(11584) + DegreesToRadians * (Constants.GetDouble(11592) * centuries)) + Constants.GetDouble(11600) * SelfHolder69.Invoke(DegreesToRadians * Constants.GetDouble(11608) + DegreesToRadians * (Constants.GetDouble(11616) * centuries)) + Constants.GetDouble(11624) * SelfHolder69.Invoke(DegreesToRadians * Constants.GetDouble(11632) + DegreesToRadians * (Constants.GetDouble(11640) * centuries)) + Constants.GetDouble(11648) * SelfHolder69.Invoke(DegreesToRadians * Constants.GetDouble(11656) + DegreesToRadians * (Constants.GetDouble(11664) * centuries));
            // Adds a constant times periodicSum divided by lambdaCorrection to the mean value;
            // when periodicSum is zero, meanJulianDay is returned unchanged.
            return meanJulianDay + Constants.GetDouble(11672) * periodicSum / lambdaCorrection;
        }
    }
}
