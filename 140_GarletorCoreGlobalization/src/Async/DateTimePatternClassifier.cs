/*
 * Walks a .NET-style date/time format string once, from left to right, reporting each piece to
 * optional handler callbacks and settling on one PatternType for the whole pattern.
 * ClassifyPattern deals with quoting, escapes and separators itself. It passes each run of a
 * designator letter, with its length, to HandleDesignator. HandleDesignator fires the matching
 * callback, records in a shared PatternClassificationState whether date or time parts were seen,
 * and returns that run's type or Unknown. Run types are merged as they arrive, and final checks
 * reject incomplete dates, mixed date and time, and patterns without any separator. Callbacks that
 * have already fired stay fired even when the result later turns Unknown.
 */
using Garletor.Core.Globalization.LanguageMetadata;
using System;
using System.Linq;

namespace Garletor.Core.Globalization.Async
{
    public class DateTimePatternClassifier
    {
        /// <summary>
        /// Records, across the whole walk, whether any date run (d, y, M, g) or time run (h, H, m,
        /// s, t) was seen. HandleDesignator sets the flags and ClassifyPattern reads them only
        /// after the loop.
        /// </summary>
        private class PatternClassificationState
        {
            public bool HasDateComponents { get; set; }

            public bool HasTimeComponents { get; set; }
        }

        /// <summary>
        /// The purpose of this is to determine how a given pattern should be classified.
        /// </summary>
        /// <param name="lm">Optional. Language Metadata.</param>
        /// <param name="formatString">Pattern to classify.</param>
        /// <param name="handler">optional handler for callbacks.</param>
        /// <returns>Classification.</returns>
        public static PatternType ClassifyPattern(LanguageMetadata.LanguageMetadata lm, string formatString, PatternParsingHandler handler)
        {
            // formatString must not be null, since its Length is read first. An empty string skips
            // the loop and ends as Unknown, because no date or time part was seen.
            int stringLength = formatString.Length;
            int currentChar = 0;
            PatternType classification = PatternType.Unknown;
            var state = new PatternClassificationState();//The Classification is not an indicator of what a part of the string is, but
                                                         //the outcome of the complete pattern. I.E. It's possible to have a pattern with day and year components such as
                                                         // "d M y" For this pattern to be valid as a short date we must have complete pattern with both yyyy and dd we wont
                                                         //know this till we parse the entire pattern.
            bool hasDay = false;
            bool hasMonth = false;
            bool hasYear = false;
            // Set by any literal or space output. A pattern made only of designators, such as
            // "HHmm", is rejected at the end.
            bool hasOutputppedChars = false;
            // True between an opening ' and its closing '. Characters in between go to LiteralChar
            // and are never read as designators, and an unclosed quote leaves the rest of the
            // string literal.
            bool literalMode = false;
            while (currentChar < stringLength)
            {
                char currChar = formatString[currentChar];

                if (literalMode)
                {
                    switch (currChar)
                    {
                        case '\'':
                            // A doubled '' inside quotes emits one quote and stays in literal
                            // mode. This increment, plus the one after the switch, consumes both
                            // characters.
                            if (currentChar + 1 < stringLength && formatString[currentChar + 1] == '\'')
                            {
                                // '' is an escape sequence for a single '.
                                handler?.LiteralChar?.Invoke(currChar);
                                hasOutputppedChars = true;
                                currentChar++;
                            }
                            else
                            {
                                literalMode = false;
                            }
                            break;

                        // Inside quotes a backslash escapes only a following '. Before any other
                        // character the backslash itself is emitted, and the next character is
                        // handled on the next pass.
                        case '\\':
                            // \' is an escape sequence for a '.
                            if (currentChar + 1 < stringLength && formatString[currentChar + 1] == '\'')
                            {
                                handler?.LiteralChar?.Invoke('\'');
                                hasOutputppedChars = true;
                                currentChar++;
                            }
                            else
                            {
                                handler?.LiteralChar?.Invoke(currChar);
                                hasOutputppedChars = true;
                            }
                            break;
                        default:
                            if (currChar is '年' or '月' or '日') // these multi-word date classifications only occur in CJK systems
                            {
                                // A quoted CJK year, month or day character forces LongDate,
                                // overriding what the runs produced so far. The merge switch has
                                // no LongDate case, so later runs keep it.
                                classification = PatternType.LongDate;
                            }
                            handler?.LiteralChar?.Invoke(currChar); // Doesn't affect date or time
                            hasOutputppedChars = true;
                            break;
                    }
                    // Every literal-mode branch ends here, advancing past the current character.
                    currentChar++;
                    continue;
                }

                // Each designator letter is taken as a whole run, so "yyyy" reaches
                // HandleDesignator once with length 4. The inner loop leaves currentChar on the
                // next different character, so the branch ends with continue and no further
                // increment.
                if ("dfFhmstyzgHM".Contains(currChar))
                {
                    int repeatCount = 0;
                    while (currentChar < stringLength && formatString[currentChar] == currChar)
                    {
                        repeatCount++;
                        currentChar++;
                    }

                    switch (currChar)
                    {
                        case 'd':
                            hasDay |= repeatCount == 1 || repeatCount == 2;
                            break;
                        case 'M':
                            hasMonth = true;
                            break;
                        case 'y':
                            hasYear = true;
                            break;
                    }
                    // Any run that HandleDesignator rejects (f, F, z, an unsupported length, or a
                    // t or g the metadata cannot back) ends the whole classification at once.
                    var r = HandleDesignator(lm, currChar, repeatCount, handler, state);
                    if (r == PatternType.Unknown)
                    {
                        return PatternType.Unknown;
                    }
                    // Merging keeps the stronger type: date beats time, LongDate beats ShortDate
                    // and LongTime beats ShortTime. For "h:mm:ss tt" the runs give ShortTime,
                    // ShortTime, LongTime and ShortTime, so the result stays LongTime.
                    switch (classification)
                    {
                        case PatternType.Unknown:
                            classification = r;
                            break;
                        case PatternType.ShortDate:
                            if (r is PatternType.LongDate)
                            {
                                classification = PatternType.LongDate;
                            }
                            break;
                        case PatternType.LongTime:
                            if (r is PatternType.LongDate or PatternType.ShortDate)
                            {
                                classification = r;
                            }
                            break;
                        case PatternType.ShortTime:
                            // r cannot be Unknown here because of the early return, so any later
                            // run replaces ShortTime.
                            if (r is not PatternType.Unknown)
                            {
                                classification = r;
                            }
                            break;
                    }

                    continue;
                }

                switch (currChar)
                {
                    // An opening quote only switches to literal mode and emits nothing itself.
                    case '\'':
                        currentChar++;
                        literalMode = true;
                        continue;
                    // % also leaves hasOutputppedChars unset, so it never counts as a separator.
                    case '%':
                        currentChar++; // Doesn't affect date or time
                        continue;
                    // Outside quotes a backslash makes the next character literal even when it is
                    // a designator letter, so "\d" emits d. When the backslash is last, the jump
                    // of two just ends the loop.
                    case '\\':
                        if (currentChar + 1 < stringLength)
                        {
                            handler?.LiteralChar?.Invoke(formatString[currentChar + 1]);
                        }
                        else
                        {
                            handler?.LiteralChar?.Invoke(currChar);
                        }
                        hasOutputppedChars = true;
                        currentChar += 2;
                        continue;
                    // Both an ordinary space and a no-break space go to the Space callback rather
                    // than to LiteralChar.
                    case ' ':
                    case '\u00A0':
                        handler?.Space?.Invoke();
                        hasOutputppedChars = true;
                        currentChar++;
                        continue;
                    default:
                        handler?.LiteralChar?.Invoke(currChar);//Doesn't affect date or time
                        hasOutputppedChars = true;
                        currentChar++;
                        continue;
                }
            }

            // A date result needs a day from d or dd, some M run and some y run, so "MMMM yyyy"
            // ends as Unknown.
            if ((classification == PatternType.LongDate || classification == PatternType.ShortDate)
                && !(hasDay && hasMonth && hasYear))
            {
                return PatternType.Unknown;
            }

            //If we ever had both date and time components in a pattern the pattern is unknown.
            if ((state.HasDateComponents && state.HasTimeComponents)
                || (!state.HasDateComponents && !state.HasTimeComponents))
            {
                return PatternType.Unknown;
            }

            if (!hasOutputppedChars)
            {
                return PatternType.Unknown;
            }

            return classification;
        }

        /// <summary>
        /// Fires the callback for one designator run and returns that run's own type, or Unknown
        /// when the letter or the run length is not supported.
        /// </summary>
        private static PatternType HandleDesignator(LanguageMetadata.LanguageMetadata lm, char designator, int length, PatternParsingHandler handler,
            PatternClassificationState state)
        {
            var returnVal = PatternType.Unknown;
            switch (designator)
            {
                // d and dd are numeric, ddd is abbreviated and dddd is full. Only dddd makes the
                // run LongDate, and five or more d are rejected.
                case 'd':
                    state.HasDateComponents = true;
                    switch (length)
                    {
                        case 1:
                            handler?.NumericDay?.Invoke();
                            returnVal = PatternType.ShortDate;
                            break;
                        case 2:
                            handler?.NumericDayLeadingZero?.Invoke();
                            returnVal = PatternType.ShortDate;
                            break;
                        case 3:
                            handler?.AbbreviatedDay?.Invoke();
                            returnVal = PatternType.ShortDate;
                            break;
                        case 4:
                            handler?.FullDay?.Invoke();
                            returnVal = PatternType.LongDate;
                            break;
                        default:
                            return PatternType.Unknown;
                    }
                    break;
                case 'F':
                case 'f':
                    //Never return strings for fractions of a second.
                    return PatternType.Unknown;
                case 'h':
                    state.HasTimeComponents = true;
                    switch (length)
                    {
                        case 1:
                            handler?.Hour12?.Invoke();
                            returnVal = PatternType.ShortTime;
                            break;
                        case 2:
                            handler?.Hour12LeadingZero?.Invoke();
                            returnVal = PatternType.ShortTime;
                            break;
                        default:
                            return PatternType.Unknown;
                    }
                    break;
                // m and s share one length check and pick their callback by letter. Seconds make
                // the run LongTime, minutes make it ShortTime.
                case 'm':
                case 's':
                    state.HasTimeComponents = true;
                    switch (length)
                    {
                        case 1:
                            (designator == 'm'
                                ? handler?.Minute
                                : handler?.Second)?.Invoke();
                            break;
                        case 2:
                            (designator == 'm'
                                ? handler?.MinuteLeadingZero
                                : handler?.SecondLeadingZero)?.Invoke();
                            break;
                        default:
                            return PatternType.Unknown;
                    }
                    returnVal = designator == 's' ? PatternType.LongTime : PatternType.ShortTime;
                    break;
                // When metadata is given, a blank AM or PM designator rejects the pattern; when lm
                // is null the check is skipped. Only a single t is abbreviated, and tt or any
                // longer run calls AmPm.
                case 't':
                    state.HasTimeComponents = true;
                    if (lm != null && (string.IsNullOrWhiteSpace(lm.AMDesignator) || string.IsNullOrWhiteSpace(lm.PMDesignator)))
                    {
                        //If there would be no designators this is not a time pattern
                        return PatternType.Unknown;
                    }
                    (length == 1
                        ? handler?.AmPmAbbreviated
                        : handler?.AmPm)?.Invoke();
                    returnVal = PatternType.ShortTime;
                    break;
                // Only lengths 1, 2 and 4 are accepted, so yyy or yyyyy make the pattern Unknown.
                // Even yyyy counts as ShortDate.
                case 'y':
                    state.HasDateComponents = true;
                    switch (length)
                    {
                        case 1:
                            handler?.Year2Digit?.Invoke();
                            returnVal = PatternType.ShortDate;
                            break;
                        case 2:
                            handler?.Year2DigitLeadingZero?.Invoke();
                            returnVal = PatternType.ShortDate;
                            break;
                        case 4:
                            handler?.Year4Digit?.Invoke();
                            returnVal = PatternType.ShortDate;
                            break;
                        default:
                            return PatternType.Unknown;
                    }
                    break;
                // The era check runs before the date flag is set and, like the t check, is skipped
                // when lm is null. Only exactly gg is accepted.
                case 'g':
                    if (lm != null && (lm.EraNames == null || lm.EraNames.Length == 0))
                    {
                        //If there would be no era names this is not a date pattern
                        return PatternType.Unknown;
                    }
                    state.HasDateComponents = true;
                    if (length == 2)
                    {
                        handler?.Era?.Invoke();
                        returnVal = PatternType.ShortDate;
                    }
                    else
                    {
                        return PatternType.Unknown;
                    }

                    break;
                case 'z':
                    //Never return strings for timezones.
                    return PatternType.Unknown;
                // H and HH take the same lengths as h and hh but call the 24-hour callbacks.
                case 'H':
                    state.HasTimeComponents = true;
                    switch (length)
                    {
                        case 1:
                            handler?.Hour24?.Invoke();
                            returnVal = PatternType.ShortTime;
                            break;
                        case 2:
                            handler?.Hour24LeadingZero?.Invoke();
                            returnVal = PatternType.ShortTime;
                            break;
                        default:
                            return PatternType.Unknown;
                    }
                    break;
                // Upper-case M is month and lower-case m is minute, because letters are matched
                // case-sensitively. MMMM alone makes the run LongDate.
                case 'M':
                    state.HasDateComponents = true;
                    switch (length)
                    {
                        case 1:
                            handler?.NumericMonth?.Invoke();
                            returnVal = PatternType.ShortDate;
                            break;
                        case 2:
                            handler?.NumericMonthLeadingZero?.Invoke();
                            returnVal = PatternType.ShortDate;
                            break;
                        case 3:
                            handler?.AbbreviatedMonth?.Invoke();
                            returnVal = PatternType.ShortDate;
                            break;
                        case 4:
                            handler?.FullMonth?.Invoke();
                            returnVal = PatternType.LongDate;
                            break;
                        default:
                            return PatternType.Unknown;
                    }
                    break;
                default:
                    return PatternType.Unknown;
            }
            return returnVal;
        }
    }
}
