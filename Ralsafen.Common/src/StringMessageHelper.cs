/*
 * Builds short English text for messages: a naive plural and a rough duration string.
 */
namespace Ralsafen.Common
{
    using System;

    public static class StringMessageHelper
    {
        /// <summary>
        /// Appends "s" only when count is above 1, so 0, 1 and negatives stay singular; the double
        /// and float overloads use the same rule.
        /// </summary>
        public static string Pluralfy(string noun, int count)
        {
            return count > 1 ? noun + "s" : noun;
        }

        public static string Pluralfy(string noun, double count)
        {
            return count > 1 ? noun + "s" : noun;
        }

        public static string Pluralfy(string noun, float count)
        {
            return count > 1 ? noun + "s" : noun;
        }

        /// <summary>
        /// Picks one unit by size and floors it. Examples: 90 s gives "1 min"; 1.5 days gives "1 d,
        /// 12 h"; exactly one day is not above 1, so it falls through to "24 h". longStr switches
        /// to full words.
        /// </summary>
        public static string ToTimeStr(TimeSpan timeSpan, bool longStr = false)
        {
            // From 2 days onward only whole days are shown and the hours are dropped.
            if (timeSpan.TotalDays >= 2)
                return $"{Math.Floor(timeSpan.TotalDays):F0} {(longStr ? "days" : "d")}";
            else if (timeSpan.TotalDays > 1)
                return $"{Math.Floor(timeSpan.TotalDays):F0} {(longStr ? "day" : "d")}, {Math.Floor(timeSpan.TotalHours - 24):F0} {(longStr ? "hours" : "h")}";
            else if (timeSpan.TotalSeconds < 60)
                return $"{Math.Floor(timeSpan.TotalSeconds):F0} {(longStr ? "seconds" : "sec")}";
            else if (timeSpan.TotalMinutes < 60)
                return $"{Math.Floor(timeSpan.TotalMinutes):F0} {(longStr ? "minutes" : "min")}";
            else
                return $"{Math.Floor(timeSpan.TotalHours):F0} {(longStr ? "hours" : "h")}";
        }
    }
}
