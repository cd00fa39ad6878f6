/*
 * Converts between free-text periods and TimeSpans. TryParse finds every number-and-word pair,
 * turns each pair with a recognised minute, hour, day or week unit into a TimeSpan, and adds them
 * up. Flatten writes a TimeSpan back as days, hours and minutes, with "now" or "overdue" markers.
 */
using System;
using System.Text;
using System.Text.RegularExpressions;
using Alderex.Core.Extensions;

namespace Alderex.Core
{
    public class NaturalTimeSpanParser : INaturalTimeSpanParser
    {
        public TimeSpan? TryParse(string naturalPeriod)
        {
            if (string.IsNullOrEmpty(naturalPeriod))
                return null;

            // Matches digits with an optional single dot or comma and fraction digits, then
            // optional spaces and a word, which may be empty. For example, "1 hour 30 minutes"
            // yields two matches.
            var matches = Regex.Matches(naturalPeriod, @"(?<duration>\d+[\.\,]?\d*)\s*(?<period>[\w]*)");

            if (matches.Count == 0)
                return null;

            var ts = TimeSpan.Zero;

            foreach (Match match in matches)
            {
                try
                {
                    var extract=ExtractTimeSpanFrom(match);
                    // Pairs with unknown units are skipped, so "2 hours 5 apples" gives 2 hours.
                    if(!extract.HasValue)
                        continue;

                    ts += extract.Value;
                }
                catch (FormatException)
                {
                    // A FormatException from any pair discards the whole result.
                    return null;
                }
            }

            // A zero total, including input where no unit was recognised or "0 days", gives null.
            return ts == TimeSpan.Zero ? null : (TimeSpan?) ts;
        }

        /// <summary>
        /// Builds the parts from the absolute value and ignores seconds. For example, minus 90
        /// minutes gives "1 hour, 30 minutes overdue", and 2 days 5 minutes gives "2 days, 5
        /// minutes".
        /// </summary>
        public string Flatten(TimeSpan period)
        {
            var result = new StringBuilder();
            var absTimeSpan = period.Duration();
            if (absTimeSpan.Days != 0)
                result.AppendFormat("{0} day{1}", absTimeSpan.Days, absTimeSpan.Days > 1 ? "s" : "");
            if (absTimeSpan.Hours != 0)
            {
                result.Append(result.Length > 0 ? ", " : "");
                result.AppendFormat("{0} hour{1}", absTimeSpan.Hours, absTimeSpan.Hours > 1 ? "s" : "");
            }
            if (absTimeSpan.Minutes != 0)
            {
                result.Append(result.Length > 0 ? ", " : "");
                result.AppendFormat("{0} minute{1}", absTimeSpan.Minutes, absTimeSpan.Minutes > 1 ? "s" : "");
            }
            // Anything under one minute, of either sign, renders only as "now".
            if (absTimeSpan < oneMinute)
                result.Append("now");
            else if (period < TimeSpan.Zero)
                result.Append(" overdue");

            return result.ToString();
        }

        /// <summary>
        /// Units are case-insensitive and accept singular or plural. The fraction moves to the next
        /// smaller unit and is truncated: "1.5 hours" gives 1 h 30 min, and "1.5 weeks" gives 7
        /// days plus 5040 minutes, which is 10.5 days. Values beyond int range throw
        /// OverflowException, which TryParse does not catch.
        /// </summary>
        private static TimeSpan? ExtractTimeSpanFrom(Match match)
        {
            if (!match.Groups["duration"].Success || !match.Groups["period"].Success)
                return null;

            var value = match.Groups["duration"].Value.ParseAs<decimal>();
            var period = match.Groups["period"].Value;

            switch (period.ToUpper())
            {
                case "MINUTE":
                case "MINUTES":
                    return new TimeSpan(0, (int) value, (int) (ExtractRemainderFrom(value)*60));
                case "HOUR":
                case "HOURS":
                    return new TimeSpan((int) value, (int) (ExtractRemainderFrom(value)*60), 0);
                case "DAY":
                case "DAYS":
                    return new TimeSpan((int) value, 0, (int) (ExtractRemainderFrom(value)*24*60), 0);
                case "WEEK":
                case "WEEKS":
                    return new TimeSpan((int) value*7, 0, (int) (ExtractRemainderFrom(value)*7*24*60), 0);

            }

            return null;
        }

        private static decimal ExtractRemainderFrom(decimal value)
        {
            // Fractional part, e.g. 2.75 gives 0.75. The regex admits no minus sign, so the value
            // is never negative.
            return value - (int) value;
        }

        private readonly TimeSpan oneMinute=new TimeSpan(0, 1, 0);
    }
}
