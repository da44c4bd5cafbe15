/*
 * Generates pseudo-translated text for a locale: the constructor picks a word list and a separator
 * strategy from the LCID, and GetPseudoText or GetPseudoDolar walk the input's WordRegEx matches,
 * replacing each gap of source text between separators with dictionary words or a run of '$' sized
 * by expansionLimit and capped by maximumTextLength. The separator handler receives the whole
 * input through InspectString, then decides what each space, number or punctuation match becomes
 * via GetDelimiter, and FinalizeString post-processes the joined result. Deterministic mode swaps
 * the Random calls for a length countdown and the first word of each length.
 */
using System;
using System.Globalization;
using System.Text;
using System.Text.RegularExpressions;

namespace Garletor.ProjectApi.AutomaticTasks.PseudoTranslate
{
    internal class LanguageFactory
    {
        /// <summary>
        /// Each position tries, in order: one whitespace char (group space); a number (group num)
        /// with comma- or period-grouped thousands, a decimal or a plain digit run, so '1,000.5' or
        /// '.75' is one match; one dash, bracket, quote or other punctuation char with no named
        /// group; and the zero-width end of string (group end), which gives the loop a final match
        /// at the input length so the last gap is filled inside the loop.
        /// </summary>
        private const string WordRegEx = @"(?<space>\s)|(?<num>([0-9]+\,)*[0-9]{3}(\.[0-9]+)*|[0-9]*\.[0-9]+|([0-9]+\.)*[0-9]{3}(\,[0-9]+)*|[0-9]*\,[0-9]+|[0-9]+)|[\p{Pd}\p{Ps}\p{Pe}\p{Pi}\p{Po}]|(?<end>$)";

        private readonly Random _random;
        /// <summary>
        /// Chosen once from the LCID and reused for every conversion; InspectString resets its view
        /// of the input at the start of each.
        /// </summary>
        private readonly WordsSeparator _stringSeparatorsHandler;

        /// <summary>
        /// Next length handed out in deterministic mode; ApplyDictionary resets it to 0 before each
        /// multi-word fill and GetWordLength counts it down.
        /// </summary>
        private int _nextDeterministicWordLength = 0;

        /// <summary>
        /// Return a <see cref="MatchCategory"/> that corresponds to the given <see cref="Match"/>
        /// </summary>
        /// <param name="match">The <see cref="Match"/> to check.</param>
        /// <returns></returns>
        public static MatchCategory GetMatchCategory(Match match)
        {
            // Groups are tested in the order space, num, end; a match that set none of them came
            // from the bare punctuation alternative. A null match maps to Unkown.
            if (match != null)
            {

                if (match.Groups["space"].Success)
                {
                    return MatchCategory.Space;
                }
                if (match.Groups["num"].Success)
                {
                    return MatchCategory.Number;
                }
                if (match.Groups["end"].Success)
                {
                    return MatchCategory.End;
                }
                return MatchCategory.Punctuation;
            }
            return MatchCategory.Unkown;
        }
        public LanguageFactory(int lcid)
        {
            Lcid = lcid;
            CurrentDictionary = GetDictionary(lcid);
            _random = new Random();
            _stringSeparatorsHandler = CreateWordSeparator(lcid);
        }

        /// <summary>
        /// The decimal cases 1041, 1054 and 1042 equal 0x0411, 0x041E and 0x0412, the Japanese,
        /// Thai and Korean cases of GetDictionary, so those locales get matching words and
        /// separator; every other LCID gets the base WordsSeparator.
        /// </summary>
        private static WordsSeparator CreateWordSeparator(int lcid)
        {
            switch (lcid)
            {
                case 1041: // Japanese
                    return new JapaneseSeparator();
                case 1054: // Thai
                    return new ThaiWordSeparator();
                case 0x0404:
                case 0x0804:
                case 0x0C04:
                case 0x1004:
                case 0x1404: // Chinese
                    return new ChineseWordSeparator();
                case 1042: // Korean
                    return new KoreanWordSeparator();


                default:   // Latin languages and maybe more
                    return new WordsSeparator();
            }
        }

        public int Lcid { get; }

        internal PseudoDictionary CurrentDictionary { get; }

        /// <summary>
        /// Builds a fresh PseudoDictionary from the embedded resource text of the LCID's language
        /// family; regional variants such as 0x0409 and 0x0809 share one list.
        /// </summary>
        private PseudoDictionary GetDictionary(int lcid)
        {
            PseudoDictionary pseudoDictionary = new PseudoDictionary();

            switch (lcid)
            {
                case 0x0401: // Arabic Languages
                case 0x0801:
                case 0x0C01:
                case 0x1001:
                case 0x1401:
                case 0x1801:
                case 0x1C01:
                case 0x2001:
                case 0x2401:
                case 0x2801:
                case 0x2C01:
                case 0x3001:
                case 0x3401:
                case 0x3801:
                case 0x3C01:
                case 0x4001:
                    pseudoDictionary.LoadWords(Properties.Resources.ar);
                    break;
                case 0x0402: // Bulgarian
                    pseudoDictionary.LoadWords(Properties.Resources.bg);
                    break;
                case 0x0405: // Czech
                    pseudoDictionary.LoadWords(Properties.Resources.cs);
                    break;
                case 0x0406: // Danish
                    pseudoDictionary.LoadWords(Properties.Resources.da);
                    break;
                case 0x0413:
                case 0x0813: // Dutch
                    pseudoDictionary.LoadWords(Properties.Resources.nl);
                    break;
                case 0x0409:
                case 0x0809:
                case 0x0C09:
                case 0x1009:
                case 0x1409:
                case 0x1809:
                case 0x1C09:
                case 0x2009:
                case 0x2409:
                case 0x2809:
                case 0x2C09:
                case 0x3009:
                case 0x3409:
                case 0x3809:
                case 0x3C09:
                case 0x4009:
                case 0x4409:
                case 0x4809: // English Languages
                    pseudoDictionary.LoadWords(Properties.Resources.en);
                    break;
                case 0x0425: // Estonian
                    pseudoDictionary.LoadWords(Properties.Resources.et);
                    break;
                case 0x040B: // Finnish
                    pseudoDictionary.LoadWords(Properties.Resources.fi);
                    break;
                case 0x040C:
                case 0x080C:
                case 0x0C0C:
                case 0x100C:
                case 0x140C:
                case 0x180C:
                case 0x1C0C:
                case 0x200C:
                case 0x240C:
                case 0x280C:
                case 0x2C0C:
                case 0x300C:
                case 0x340C:
                case 0x380C:
                case 0x3C0C:
                case 0xE40C: // French Languages
                    pseudoDictionary.LoadWords(Properties.Resources.fr);
                    break;
                case 0x0407:
                case 0x0807:
                case 0x0C07:
                case 0x1007:
                case 0x1407: // German Languages
                    pseudoDictionary.LoadWords(Properties.Resources.de);
                    break;
                case 0x0408: // Greek
                    pseudoDictionary.LoadWords(Properties.Resources.el);
                    break;
                case 0x040E: // Hungarian
                    pseudoDictionary.LoadWords(Properties.Resources.hu);
                    break;
                case 0x0410: // Italian
                case 0x0810:
                    pseudoDictionary.LoadWords(Properties.Resources.it);
                    break;
                case 0x0426: // Latvian
                    pseudoDictionary.LoadWords(Properties.Resources.lv);
                    break;
                case 0x0427: // Lithuanian
                    pseudoDictionary.LoadWords(Properties.Resources.lt);
                    break;
                case 0x043A: // Maltese
                    pseudoDictionary.LoadWords(Properties.Resources.mt);
                    break;
                case 0x0415: // Polish
                    pseudoDictionary.LoadWords(Properties.Resources.pl);
                    break;
                case 0x0416: // Portuguese
                case 0x0816:
                    pseudoDictionary.LoadWords(Properties.Resources.pt);
                    break;
                case 0x0418: // Romanian
                case 0x0818:
                    pseudoDictionary.LoadWords(Properties.Resources.ro);
                    break;
                case 0x041B: // Slovak
                    pseudoDictionary.LoadWords(Properties.Resources.sk);
                    break;
                case 0x0424: // Slovenian
                    pseudoDictionary.LoadWords(Properties.Resources.sl);
                    break;
                case 0x040A:
                case 0x080A:
                case 0x0C0A:
                case 0x1000:
                case 0x100A:
                case 0x140A:
                case 0x180A:
                case 0x1C0A:
                case 0x200A:
                case 0x240A:
                case 0x280A:
                case 0x2C0A:
                case 0x300A:
                case 0x340A:
                case 0x380A:
                case 0x3C0A:
                case 0x400A:
                case 0x440A:
                case 0x480A:
                case 0x4C0A:
                case 0x500A:
                case 0x540A:
                case 0x580A:
                case 0x5C0A:
                case 0xE40A: // Spanish Languages
                    pseudoDictionary.LoadWords(Properties.Resources.es);
                    break;
                case 0x041D:
                case 0x081D: // Swedish Languages
                    pseudoDictionary.LoadWords(Properties.Resources.sv);
                    break;
                case 0x0419: // Russian
                    pseudoDictionary.LoadWords(Properties.Resources.ru);
                    break;
                case 0x0422: // Ukrainian
                    pseudoDictionary.LoadWords(Properties.Resources.ua);
                    break;
                case 0x0411: // Japanese Languages
                    pseudoDictionary.LoadWords(Properties.Resources.ja);
                    break;
                case 0x041E: // Thai
                    pseudoDictionary.LoadWords(Properties.Resources.th);
                    break;
                case 0x0404:
                case 0x0804:
                case 0x0C04:
                case 0x1004:
                case 0x1404: // Chinese
                    pseudoDictionary.LoadWords(Properties.Resources.zh_CN);
                    break;
                case 0x0412: // Korean
                    pseudoDictionary.LoadWords(Properties.Resources.ko);
                    break;
                // An LCID with no case here gets the same English list as the 0x0409 family.
                default:
                    pseudoDictionary.LoadWords(Properties.Resources.en);
                    break;
            }
            return pseudoDictionary;
        }

        /// <summary>
        /// Returns a single word, with no trailing space, when the dictionary holds one of exactly
        /// maximumLength characters. Otherwise it appends words, each followed by a space, until
        /// the text is at least maximumLength long, so the result can run past it. A maximumLength
        /// of zero or less finds no word, because LoadWords skips empty lines, and never enters the
        /// loop, giving an empty string.
        /// </summary>
        private string ApplyDictionary(int maximumLength, bool isDeterministic)
        {
            // get optimal length word
            string pseudoString = "";
            PseudoWord pseudoWord = CurrentDictionary.GetWordOfLength(maximumLength);
            int poz = 0;
            if (pseudoWord != null && pseudoWord.Words.Count > 0)
            {
                poz = GetWordPosition(isDeterministic, pseudoWord.Words.Count - 1);
                pseudoString = pseudoWord.Words[poz];
            }

            // still need 
            else
            {
                // y ends the loop after 10,000,000 passes, since a pass whose chosen length has no
                // words adds nothing.
                int y = 0; //loop breaker
                           // for every word lenght from 1 to maximum length
                _nextDeterministicWordLength = 0;
                // With words of exactly the lengths 1 to 12, no 25-letter word and deterministic
                // mode: the range is 1..12, the countdown gives 12 and adds 13 chars; the range is
                // again 1..12, the countdown gives 11, and 13 + 12 = 25 ends the loop.
                while (pseudoString.Length < maximumLength && y < 10000000)
                {

                    y++; //loop breaker
                    // The remaining need is capped at the number of loaded word lengths, not the
                    // longest word length.
                    int wordLength = maximumLength - pseudoString.Length;
                    if (wordLength > CurrentDictionary.PseudoWords.Count)
                    {
                        wordLength = CurrentDictionary.PseudoWords.Count;
                    }
                    // In random mode Random.Next draws from 1 up to but not including wordLength,
                    // or exactly 1 when wordLength is 1.
                    pseudoWord = CurrentDictionary.GetWordOfLength(GetWordLength(isDeterministic, 1, wordLength));
                    if (pseudoWord != null)
                    {
                        poz = GetWordPosition(isDeterministic, pseudoWord.Words.Count - 1);
                        pseudoString += (pseudoWord.Words[poz] + " ");
                    }
                }
            }
            return pseudoString;
        }


        /// <summary>
        /// Random mode returns a value from minimum up to but not including maximum. Deterministic
        /// mode counts down, and a stored value outside minimum..maximum (like the 0
        /// ApplyDictionary resets to) restarts at maximum, so the range (1, 3) yields 3, 2, 1, 3
        /// and so on.
        /// </summary>
        private int GetWordLength(bool isDeterministic, int minimum, int maximum)
        {
            if (!isDeterministic)
                return _random.Next(minimum, maximum);
            if (_nextDeterministicWordLength < minimum || _nextDeterministicWordLength > maximum)
            {
                _nextDeterministicWordLength = maximum;
            }
            int currentValue = _nextDeterministicWordLength;
            _nextDeterministicWordLength--;

            return currentValue;
        }

        /// <summary>
        /// Deterministic mode always takes the first word of a length; random mode picks an index
        /// below maximum, and Random.Next(0, 0) returns 0 when a length holds one word.
        /// </summary>
        private int GetWordPosition(bool isDeterministic, int maximum)
        {
            if (!isDeterministic)
                return _random.Next(0, maximum);
            return 0;
        }

        /// <summary>
        /// Null or empty input comes back unchanged. The caller's lastChar reaches GetDelimiter
        /// only while nothing has been generated yet; once toReturn has text, its final character
        /// replaces it before each delimiter.
        /// </summary>
        public string GetPseudoText(string lastChar, string toPseudoTranslate, double expansionLimit, bool capitalizeInitialLetter, bool isDeterministic, int maximumTextLength)
        {
            if (string.IsNullOrEmpty(toPseudoTranslate))
            {
                return toPseudoTranslate;
            }

            string toReturn = "";
            int starting = 0;
            // Must run before the loop, because the Korean and Eastern Asian separators read the
            // input or matches stored here when GetDelimiter is called.
            _stringSeparatorsHandler.InspectString(toPseudoTranslate);
            foreach (Match match in Regex.Matches(toPseudoTranslate, WordRegEx))
            {
                // calculate new string length                      
                if (maximumTextLength != -1)
                {
                    // The budget reserves room for the delimiter by subtracting the match length:
                    // with maximumTextLength 20, 8 characters generated and a one-character comma
                    // next, 11 remain, and a 6-character gap at expansionLimit 1.5 asks for 9,
                    // which fits. A budget below -1 comes back from ApplyExpansionLimit as is and
                    // makes ApplyDictionary return an empty string.
                    int pseudoMaximumTextLength = ApplyExpansionLimit(match.Index - starting, expansionLimit, maximumTextLength - (toReturn.Length + match.Length));
                    toReturn += ApplyDictionary(pseudoMaximumTextLength, isDeterministic);
                }
                else
                {
                    int pseudoMaximumTextLength = ApplyExpansionLimit(match.Index - starting, expansionLimit, maximumTextLength);
                    toReturn += ApplyDictionary(pseudoMaximumTextLength, isDeterministic);
                }
                if (!string.IsNullOrEmpty(toReturn))
                {
                    // The separator sees the last character of the generated text rather than of
                    // the source, so its number checks react to what was actually emitted.
                    lastChar = toReturn.Substring(toReturn.Length - 1);
                }
                var matchCategory = GetMatchCategory(match);
                toReturn += _stringSeparatorsHandler.GetDelimiter(match, matchCategory, lastChar);

                // Gaps are measured from just after this match, so the next match.Index - starting
                // counts only source text between two separators.
                starting = match.Index + match.Length;
                if (!string.IsNullOrEmpty(toReturn))
                {
                    lastChar = toReturn.Substring(toReturn.Length - 1);
                }
            }

            if (starting < toPseudoTranslate.Length)
            {
                int pseudoMaximumTextLength = ApplyExpansionLimit(toPseudoTranslate.Length - starting, expansionLimit, maximumTextLength - toReturn.Length);
                toReturn += ApplyDictionary(pseudoMaximumTextLength, isDeterministic);
            }

            if (capitalizeInitialLetter && toReturn.Length > 0)
            {
                string firstLetter = toReturn.Substring(0, 1);
                // The invariant culture keeps the upper-casing independent of the thread's
                // culture; only the first character changes.
                toReturn = firstLetter.ToUpper(CultureInfo.InvariantCulture) + toReturn.Substring(1, toReturn.Length - 1);
            }

            // Runs last so its replacements, such as the Korean separator turning ';' into ',' and
            // ':' into '.', see the complete capitalized text.
            return _stringSeparatorsHandler.FinalizeString(toReturn);
        }

        /// <summary>
        /// Same walk as GetPseudoText, but each gap becomes '$' repeated exactly the computed
        /// budget, with no capitalization. lastChar is refreshed only after each delimiter, so the
        /// first GetDelimiter call sees the caller's value and later ones see the output's last
        /// character from before the '$' run just appended.
        /// </summary>
        public string GetPseudoDolar(string lastChar, string toPseudoTranslate, double expansionLimit, int maximumTextLength)
        {
            if (string.IsNullOrEmpty(toPseudoTranslate))
            {
                return toPseudoTranslate;
            }

            StringBuilder output = new StringBuilder();
            int startIndex = 0;
            _stringSeparatorsHandler.InspectString(toPseudoTranslate);
            foreach (Match match in Regex.Matches(toPseudoTranslate, WordRegEx))
            {
                // calculate new string length                      
                if (maximumTextLength != -1)
                {
                    // Math.Max keeps the budget at 0 or above, so ApplyExpansionLimit never hands
                    // a negative count to new string('$', n), which would throw.
                    int pseudoMaximumTextLength = ApplyExpansionLimit(match.Index - startIndex, expansionLimit, Math.Max(0, maximumTextLength - (output.Length + match.Length)));
                    output.Append(GenerageDummyDolarString(pseudoMaximumTextLength));
                }
                else
                {
                    int pseudoMaximumTextLength = ApplyExpansionLimit(match.Index - startIndex, expansionLimit, maximumTextLength);
                    output.Append(GenerageDummyDolarString(pseudoMaximumTextLength));
                }
                var matchCategory = GetMatchCategory(match);
                output.Append(_stringSeparatorsHandler.GetDelimiter(match, matchCategory, lastChar));
                startIndex = match.Index + match.Length;

                if (!string.IsNullOrEmpty(output.ToString()))
                {
                    lastChar = output.ToString().Substring(output.Length - 1);
                }
            }

            if (startIndex < toPseudoTranslate.Length)
            {
                var pseudoMaximumTextLength = ApplyExpansionLimit(toPseudoTranslate.Length - startIndex, expansionLimit, maximumTextLength - output.Length);
                output.Append(GenerageDummyDolarString(pseudoMaximumTextLength));
            }

            return _stringSeparatorsHandler.FinalizeString(output.ToString());
        }

        private string GenerageDummyDolarString(int stringLength)
        {
            return new string('$', stringLength);
        }

        private int ApplyExpansionLimit(int oldLength, double expansionLimit, int remainingTextLength)
        {
            if (remainingTextLength == 0)
                return 0;
            // A budget of 0 short-circuits to 0. Otherwise the gap length times expansionLimit is
            // rounded half away from zero, so 5 source characters at 1.3 give 6.5 and then 7; a
            // budget of -1 returns that uncapped, and any other budget caps it, so 4 turns 7 into
            // 4.
            var calculatedLength = Convert.ToInt32(Math.Round((oldLength * expansionLimit), 0, MidpointRounding.AwayFromZero));
            if (remainingTextLength == -1)
            {
                return calculatedLength;
            }
            if (remainingTextLength < calculatedLength)
            {
                return remainingTextLength;
            }
            return calculatedLength;
        }
    }
}
