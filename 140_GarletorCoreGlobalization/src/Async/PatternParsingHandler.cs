/*
 * Optional callbacks that ClassifyPattern invokes, in pattern order, for each recognised part of a
 * date/time format. Any property may be left null, and ClassifyPattern then skips that part
 * silently.
 */
using System;

namespace Garletor.Core.Globalization.Async
{
    /// <summary>
    /// Use this to handle parsing of Date format patterns for DateTimeFormatInfo.
    /// </summary>
    public class PatternParsingHandler
    {
        /// <summary>
        /// Gets each literal character: quoted text, escaped characters and separators other than
        /// spaces.
        /// </summary>
        public Action<char> LiteralChar { get; set; }
        public Action NumericDay { get; set; }
        public Action NumericDayLeadingZero { get; set; }
        public Action AbbreviatedDay { get; set; }
        public Action FullDay { get; set; }
        public Action NumericMonth { get; set; }
        public Action NumericMonthLeadingZero { get; set; }
        public Action AbbreviatedMonth { get; set; }
        public Action FullMonth { get; set; }
        public Action Hour12 { get; set; }
        public Action Hour12LeadingZero { get; set; }
        public Action Hour24 { get; set; }
        public Action Hour24LeadingZero { get; set; }
        public Action Minute { get; set; }
        public Action MinuteLeadingZero { get; set; }
        public Action Second { get; set; }
        public Action SecondLeadingZero { get; set; }
        /// <summary>
        /// AmPm is called for tt or longer, and AmPmAbbreviated for a single t.
        /// </summary>
        public Action AmPm { get; set; }
        public Action AmPmAbbreviated { get; set; }
        public Action Year2Digit { get; set; }
        public Action Year2DigitLeadingZero { get; set; }
        public Action Year4Digit { get; set; }
        public Action Era { get; set; }
        /// <summary>
        /// Called for both an ordinary space and a no-break space.
        /// </summary>
        public Action Space { get; set; }
    }
}
