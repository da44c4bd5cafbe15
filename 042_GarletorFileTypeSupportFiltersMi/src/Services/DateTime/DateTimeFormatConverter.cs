using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Services.DateTime
{
    /// <summary>
    /// Maps a source date/time format onto the closest pattern of a target culture, comparing the
    /// sets of format elements.
    /// </summary>
    internal static class DateTimeFormatConverter
    {
        /// <summary>
        /// Known custom format elements. The longest entry per letter limits how long a parsed run
        /// can be.
        /// </summary>
        private static HashSet<string> _formatElements = new HashSet<string>
        {
            "d","dd","ddd","dddd",
            "h","hh","H","HH",
            "m","mm",
            "M","MM","MMM","MMMM",
            "s","ss",
            "t","tt",
            "g","gg",
            "y","yy","yyy","yyyy"
        };

        /// <summary>
        /// Lets the parser tell at the first character whether a run can be a format element.
        /// </summary>
        readonly static HashSet<char> FormatChars = new HashSet<char>(_formatElements.Select(x => x[0]));

        public static string ConvertSourceToSimilarTargetFormat(string sourceFormat, CultureInfo targetCulture)
        {
            var targetFormats = targetCulture.DateTimeFormat.GetAllDateTimePatterns();
            // Only surrounding double quotes are removed, and the source is returned in this
            // unquoted form when it is kept.
            var normalizedSourceformat = sourceFormat.TrimStart('"').TrimEnd('"');
            var bestRecommendation = RecommendTargetDateTimeFormat(normalizedSourceformat, targetFormats);

            // No sufficent recommendation was found
            var maxRecommendation = Math.Max(bestRecommendation.MissingElements, bestRecommendation.ExtraElements);
            // Keep the source when the best candidate misses or adds as many elements as the
            // source has. For "dd/MM/yyyy" (3 elements) against "d MMMM yyyy", the normalized pass
            // matches d and yyyy, so missing is 1 and extra is 1. Since 1 < 3, the target is used.
            // An empty or literal-only source has 0 elements, so 0 >= 0 and the source is always
            // kept.
            var noSufficientRecommendationFound = maxRecommendation >= bestRecommendation.ElementsInSource;
            if (noSufficientRecommendationFound)
            {
                // Retain the original source 
                return normalizedSourceformat;
            }
            return bestRecommendation.TargetFormat;
        }

        /// <summary>
        /// Recommends an appropriate format string from the targetFormats that corresponds
        /// most closely to the original date + time format in the source culture.
        /// If no matching format has a single missing element in the parsed original source format,
        /// it will try to recommend a format while also normalizing single-letter formatters
        /// (eg: MM => M if there is no other format match)
        /// </summary>
        /// <param name="sourceFormat">Format string to convert from.</param>
        /// <param name="targetFormats">Available formats to convert to.</param>
        /// <returns></returns>
        private static DateTimeFormatRecommendation RecommendTargetDateTimeFormat(string sourceFormat, IEnumerable<string> targetFormats)
        {
            var targetFormatList = targetFormats.ToList();
            var recommendation = RecommendTargetDateTimeFormat(sourceFormat, targetFormatList, false);

            // The normalized pass replaces the exact result whenever any source element is
            // missing, even if it scores no better.
            if (recommendation.MissingElements > 0)
            {
                // Try with normalized leading zero formats where applicable eg: MM => M, dd=>d, hh=>h, etc
                recommendation = RecommendTargetDateTimeFormat(sourceFormat, targetFormatList, true);
            }
            return recommendation;
        }

        /// <summary>
        /// Convert two-letter elements to a single-letter element where possible.
        /// This ensures that a two-letter source element such as "MM"
        /// will match a target "M" if there is no target element of "MM"
        /// </summary>
        private static HashSet<string> NormalizeLeadingZeroFormats(HashSet<string> elements)
        {
            var leadingZeroChars = "dhHmMst";
            var normalized = new HashSet<string>();
            foreach (var element in elements)
            {
                // Only two-letter padded forms collapse, so "ddd" and "MMM" (names, not numbers)
                // stay distinct. "tt" becomes "t" too.
                if (element.Length == 2 && leadingZeroChars.IndexOf(element[0]) > -1)
                {
                    // hh => h
                    normalized.Add($"{string.Empty}{element[0]}");
                }
                else
                {
                    normalized.Add(element);
                }
            }
            return normalized;
        }

        /// <summary>
        /// Recommends an appropriate format string from the targetFormats that
        /// corresponds most closely to the original date and time format in the source culture.
        /// </summary>
        /// <param name="sourceFormat">Format string to convert from.</param>
        /// <param name="targetFormats">Available formats to convert to.</param>
        /// <param name="normalizeLeadingZeroFormats">
        /// This indicates whether duplicate leading-zero 
        /// date or time formats should be normalized.
        /// Leading zero formats are:
        /// d,h,H,m,M,s,t
        /// </param>
        /// <returns>
        /// Returns the most-closely matching target format.
        /// </returns>
        private static DateTimeFormatRecommendation RecommendTargetDateTimeFormat(string sourceFormat, IEnumerable<string> targetFormats, bool normalizeLeadingZeroFormats)
        {
            var sourceElements = ParseDateTimeFormatStringIntoElements(sourceFormat);
            if (normalizeLeadingZeroFormats)
            {
                sourceElements = NormalizeLeadingZeroFormats(sourceElements);
            }
            var candidates = new Dictionary<string, RecommendationCandidate>();

            foreach (var targetFormat in targetFormats)
            {
                // A culture can list the same pattern more than once, and Dictionary.Add would
                // throw on a repeated key.
                if (candidates.ContainsKey(targetFormat)) continue;

                var targetElements = ParseDateTimeFormatStringIntoElements(targetFormat);
                if (normalizeLeadingZeroFormats)
                {
                    targetElements = NormalizeLeadingZeroFormats(targetElements);
                }
                // The working copy keeps only the source elements that the target lacks.
                var sameSource = sourceElements.ToList();
                foreach (var elem in sourceElements)
                {
                    if (!targetElements.Contains(elem)) continue;
                    sameSource.Remove(elem);
                }

                // Because both sides are sets, this is the number of distinct shared elements.
                var matchingElements = sourceElements.Count - sameSource.Count;
                // This counts the target elements that have no counterpart in the source.
                var nonMatching = targetElements.Count - matchingElements;

                candidates.Add(targetFormat, new RecommendationCandidate(matchingElements, nonMatching));
            }

            var candidateList = candidates.ToList();
            // Order by most matching elements, then by fewest extra target elements. List.Sort is
            // unstable, so the pick among fully tied candidates is not fixed.
            candidateList.Sort((a, b) =>
            {
                var result = b.Value.Matching.CompareTo(a.Value.Matching);
                if (result == 0)
                {
                    result = a.Value.NonMatching.CompareTo(b.Value.NonMatching);
                }
                return result;
            });

            // First throws InvalidOperationException when the culture yields no patterns.
            var bestMatch = candidateList.First();
            var missingElements = sourceElements.Count - bestMatch.Value.Matching;

            return new DateTimeFormatRecommendation(bestMatch.Key, missingElements, bestMatch.Value.NonMatching, sourceElements.Count);
        }

        /// <summary>
        /// Returns distinct elements, so "d d" gives one element. Quoted, escaped and non-format
        /// characters are dropped.
        /// </summary>
        private static HashSet<string> ParseDateTimeFormatStringIntoElements(string formatString)
        {
            var elements = new HashSet<string>();
            // This is the index that we're currently at
            var pos = 0;
            var inQuote = false;
            var length = formatString.Length;

            var elem = string.Empty;
            while (pos < length)
            {
                var currentChar = formatString[pos];
                if (inQuote)
                {
                    switch (currentChar)
                    {
                        case '\'':
                            // A doubled quote inside a quoted run is a literal quote, so the run
                            // stays open.
                            if (pos + 1 < length && formatString[pos + 1] == '\'')
                            {
                                // two single closing quotes == ignore
                                pos++;
                            }
                            else
                            {
                                inQuote = false;
                            }
                            break;
                        case '\\':
                            // A backslash-escaped quote inside quotes does not close the run.
                            if (pos + 1 < length && formatString[pos + 1] == '\'')
                            {
                                // escaped single-quote - ignore
                                pos++;
                            }
                            break;
                    }
                    pos++;
                }
                else if (FormatChars.Contains(currentChar))
                {
                    // A run of one repeated letter forms one element, so "ddMM" yields "dd" and
                    // "MM".
                    while (pos < length && formatString[pos] == currentChar)
                    {
                        // Just read until we hit a different character
                        elem += currentChar;
                        pos++;
                    }
                    // The maximum valid length depends on the element
                    var oldLength = elem.Length;
                    // Over-long runs are cut to the longest known form, e.g. "yyyyy" becomes
                    // "yyyy" and "hhh" becomes "hh".
                    var maxLength = _formatElements.Where(x => x[0] == currentChar).Max(y => y.Length);
                    if (oldLength > maxLength)
                    {
                        // Trim the excess length from the end
                        // to avoid unexpected formatting
                        elem = elem.Substring(0, maxLength);
                    }

                    elements.Add(elem);

                    elem = string.Empty;
                }
                else
                {
                    switch (currentChar)
                    {
                        case '\'':
                            // Skip the opening quote so the quoted branch starts at the first
                            // literal character.
                            pos++;
                            // opening of a quoted string
                            inQuote = true;
                            break;
                        case '%':
                            // In case a custom format specifier
                            // is single % this skips it to avoid
                            // parsing it as something important
                            pos++;
                            break;
                        case '\\':
                            // an escaped single character
                            if (pos + 1 < length)
                            {
                                // Skip both the backslash and the character it escapes, so an
                                // escaped format letter is not read as an element.
                                pos++;
                                pos++;
                            }
                            else
                            {
                                // A trailing backslash has nothing to escape and is just dropped.
                                pos++;
                            }
                            break;
                        default:
                            // eat the character - as it does not match
                            // any of our known format characters
                            pos++;
                            break;
                    }
                }
            }

            return elements;
        }

    }

    /// <summary>
    /// Scores of the chosen target against the source. These are counts, and they may be from the
    /// normalized pass.
    /// </summary>
    internal class DateTimeFormatRecommendation
    {
        public DateTimeFormatRecommendation(string targetFormat, int missingElements, int extraElements, int elementsInSource)
        {
            ExtraElements = extraElements;
            MissingElements = missingElements;
            TargetFormat = targetFormat;
            ElementsInSource = elementsInSource;
        }

        public string TargetFormat { get; }
        public int MissingElements { get; }
        public int ExtraElements { get; }
        public int ElementsInSource { get; }
    }

    /// <summary>
    /// Per-target score: shared elements, and target elements not in the source.
    /// </summary>
    internal class RecommendationCandidate
    {
        public int Matching { get; }
        public int NonMatching { get; }
        public RecommendationCandidate(int matching, int nonMatching)
        {
            Matching = matching;
            NonMatching = nonMatching;
        }
    }
}
