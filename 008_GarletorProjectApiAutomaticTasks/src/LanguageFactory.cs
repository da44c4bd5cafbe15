/*
 * Produces pseudo-translated text for one LCID by keeping the source's spaces, numbers and
 * punctuation and replacing each run of other characters with dictionary words, or '$' characters,
 * whose length is the run length scaled by an expansion factor. A regular expression splits the
 * source into delimiter matches. GetPseudoText and GetPseudoDolar walk those matches, fill the gap
 * before each one through ApplyExpansionLimit, then hand the match to a per-language
 * WordsSeparator that decides what the delimiter becomes. The separator needs InspectString on the
 * whole source before any GetDelimiter call, and FinalizeString runs last on the assembled result.
 * The constructor fixes the dictionary, separator and random generator, and all calls on an
 * instance share them.
 */
namespace Garletor.ProjectApi.AutomaticTasks.PseudoTranslate
{
    using System;
    using System.Linq;

    using Properties;
    using System.Text.RegularExpressions;

    /// <summary>
    /// Match category
    /// </summary>
    internal enum MatchCategory
    {
        /// <summary>
        /// Returned by GetMatchCategory only when it is given a null match.
        /// </summary>
        Unkown,
        Space,
        Number,
        Punctuation,
        /// <summary>
        /// Category of the zero-length match at the end of the source, so the gap after the last
        /// real delimiter still gets a generated word.
        /// </summary>
        End
    }

    /// <summary>
    /// Holds the per-language state used by every call: a word dictionary and a separator, both
    /// chosen from the LCID in the constructor, plus a random source and a countdown used for
    /// deterministic output.
    /// </summary>
    internal class LanguageFactory
    {
        /// <summary>
        /// Alternatives are tried left to right at each position: a single whitespace character
        /// (group space), a number with optional comma or dot grouping (group num), one dash,
        /// bracket, quote or other punctuation character (no group), or the end of the string
        /// (group end); everything between matches is the word text to replace.
        /// </summary>
        private const string WordRegEx = @"(?<space>\s)|(?<num>([0-9]+\,)*[0-9]{3}(\.[0-9]+)*|[0-9]*\.[0-9]+|([0-9]+\.)*[0-9]{3}(\,[0-9]+)*|[0-9]*\,[0-9]+|[0-9]+)|[\p{Pd}\p{Ps}\p{Pe}\p{Pi}\p{Po}]|(?<end>$)";

        /// <summary>
        /// Loaded once in the constructor; every generated word comes from it.
        /// </summary>
        private PseudoDictionary _currentDictionary;
        private Random _random;
        /// <summary>
        /// Chosen once from the LCID, so an instance always applies the same delimiter rules.
        /// </summary>
        private readonly WordsSeparator _stringSeparatorsHandler;
        /// <summary>
        /// Countdown of word lengths for deterministic filling; ApplyDictionary resets it to 0
        /// before each fill loop and GetWordLength reads and lowers it.
        /// </summary>
        private int _nextDeterministicWordLength;

        /// <summary>
        /// Gets the category.
        /// </summary>
        /// <param name="match">The match.</param>
        /// <returns></returns>
        public static MatchCategory GetMatchCategory(Match match)
        {
            // Group checks run in the order space, num, end; the punctuation alternative has no
            // named group, so any other successful match falls through to Punctuation.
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

        private int _lcid = -1;

        public LanguageFactory(int lcid)
        {
            _lcid = lcid;
            // The dictionary is parsed from resource text here, once per instance, not on each
            // translation call.
            _currentDictionary = GetDictionary(lcid);
            _random = new Random();
            _stringSeparatorsHandler = CreateWordSeparator(lcid);
        }

        private static WordsSeparator CreateWordSeparator(int lcid)
        {
            // These LCIDs match the Japanese, Thai, Chinese and Korean cases of GetDictionary, so
            // those languages get both their own word list and their own delimiter rules; all
            // others keep delimiters unchanged.
            switch (lcid)
            {
                case 1041:
                    return new JapaneseSeparator();
                case 1054:
                    return new ThaiWordSeparator();
                case 3076:
                case 1028:
                case 4100:
                case 5124:
                case 2052:
                    return new ChineseWordSeparator();
                case 1042:
                    return new KoreanWordSeparator();
                default:
                    return new WordsSeparator();
            }
        }

        public int Lcid
        {
            get { return _lcid; }
        }

        /// <summary>
        /// Gets the dictionary.
        /// </summary>
        /// <param name="lcid">The LCID to find dictionary.</param>
        /// <returns></returns>
        public PseudoDictionary GetDictionary(int lcid)
        {
            // Sets the dictionary that we are using
            PseudoDictionary dictionary = new PseudoDictionary();
            // Several LCIDs of one language share a word list, and any LCID not listed falls back
            // to the English list.
            switch (lcid)
            {
                case 1025: //Arabic - Saudi Arabia
                case 2049: //Arabic - Iraq
                case 3073: //Arabic - Egypt
                case 4097: //Arabic - Libya
                case 5121: //Arabic - Algeria
                case 6145: //Arabic - Morocco
                case 7169: //Arabic - Tunisia
                case 8193: //Arabic - Oman
                case 9217: //Arabic - Yemen
                case 10241: //Arabic - Syria
                case 11265: //Arabic - Jordan
                case 12289: //Arabic - Lebanon
                case 13313: //Arabic - Kuwait
                case 14337: //Arabic - United Arab Emirates
                case 15361: //Arabic - Bahrain
                case 16385: //Arabic - Qatar
                    dictionary.LoadWords(Resources.ar);
                    break;
                case 1026: //Bulgarian
                    dictionary.LoadWords(Resources.bg);
                    break;
                case 1029: //Czech
                    dictionary.LoadWords(Resources.cs);
                    break;
                case 1030: //Danish
                    dictionary.LoadWords(Resources.da);
                    break;
                case 1043: //Dutch - Netherlands
                case 2067: //Dutch - Belgium
                    dictionary.LoadWords(Resources.nl);
                    break;
                case 3081: //English - Australia
                case 4105: //English - Canada
                case 10249: //English - Belize
                case 1033: //English - United States
                case 2057: //English - United Kingdom
                case 5129: //English - New Zealand
                case 6153: //English - Ireland
                case 7177: //English - South Africa
                case 8201: //English - Jamaica
                case 9225: //English - Caribbean
                case 16393: //English - India
                case 12297: //English - Republic of the Philippines
                case 18441: // English - Malayasia
                case 17417: // English - Singapore
                case 13321: // English - Trinidad and Tobago
                case 11273: // English - Zimbabwe
                case 15369: // English - Hong Kong
                case 14345:
                    dictionary.LoadWords(Resources.en);
                    break;
                case 1061: //Estonian
                    dictionary.LoadWords(Resources.et);
                    break;
                case 1035: //Finnish
                    dictionary.LoadWords(Resources.fi);
                    break;
                case 1036: //French - France
                case 2060: //French - Belgium
                case 3084: //French - Canada
                case 4108: //French - Switzerland
                case 5132: //French - Luxembourg
                case 6156: //French - Monaco
                case 7180: //French - West Indies
                case 8204: //French - Reunion
                case 9228: //French - Congo (DRC)
                case 10252: //French - Senegal
                case 11276: //French - Cameroon
                case 12300: //French - Cote d'Ivoire
                case 13324: // Fench - Mali
                case 14348: // French - Morocco
                case 15372: // French - Haiti
                case 58380: // French - North Africa
                    dictionary.LoadWords(Resources.fr);
                    break;
                case 1031: // German - Germany
                case 2055: // German - Switzerland
                case 3079: // German - Austria
                case 4103: // German - Luxembourg
                case 5127: // German - Liechtenstein
                    dictionary.LoadWords(Resources.de);
                    break;
                case 1032: //Greek
                    dictionary.LoadWords(Resources.el);
                    break;
                case 1038: //Hungarian
                    dictionary.LoadWords(Resources.hu);
                    break;
                case 1040: //Italian - Italy
                case 2064: //Italian - Switzerland
                    dictionary.LoadWords(Resources.it);
                    break;
                case 1062: //Latvian
                    dictionary.LoadWords(Resources.lv);
                    break;
                case 1063: //Lithuanian
                    dictionary.LoadWords(Resources.lt);
                    break;
                case 1082: //Maltese
                    dictionary.LoadWords(Resources.mt);
                    break;
                case 1045: //Polish
                    dictionary.LoadWords(Resources.pl);
                    break;
                case 1046: //Portuguese - Brazil
                case 2070: //Portuguese - Portugal
                    dictionary.LoadWords(Resources.pt);
                    break;
                case 1048: //Romanian
                case 2072: //Romanian - Republic of Moldova
                    dictionary.LoadWords(Resources.ro);
                    break;
                case 1051: //Slovak
                    dictionary.LoadWords(Resources.sk);
                    break;
                case 1060: //Slovenian
                    dictionary.LoadWords(Resources.sl);
                    break;
                case 1034: //Spanish - Traditional Sort
                case 2058: //Spanish - Mexico
                case 3082: //Spanish - Traditional
                case 4106: //Spanish - Guatemala
                case 5130: //Spanish - Mexico
                case 6154: //Spanish - Panama
                case 7178: //Spanish - Dominican Republic
                case 8202: //Spanish - Venezuela
                case 9226: //Spanish - Colombia
                case 10250: //Spanish - Peru
                case 11274: //Spanish - Argentina
                case 12298: //Spanish - Ecuador
                case 13322: //Spanish - Chile
                case 14346: //Spanish - Uruguay
                case 15370: //Spanish - Paraguay
                case 16394: //Spanish - Bolivia
                case 17418: //Spanish - El Salvador
                case 18442: //Spanish - Honduras
                case 19466: //Spanish - Nicaragua
                case 20490: //Spanish - Puerto Rico
                case 21514: // Spanish - North Africa
                case 58378: // Spanish - Spain (International Sort)
                    dictionary.LoadWords(Resources.es);
                    break;
                case 1053: //Swedish
                case 2077: //Swedish - Finland
                    dictionary.LoadWords(Resources.sv);
                    break;
                case 1049: //Russian
                    dictionary.LoadWords(Resources.ru);
                    break;
                case 1058: //Ukrainian
                    dictionary.LoadWords(Resources.ua);
                    break;
                case 1041: //Japanese
                    dictionary.LoadWords(Resources.ja);
                    break;
                case 1054: //Thai
                    dictionary.LoadWords(Resources.th);
                    break;
                case 3076: //Chinese - Hong Kong
                case 1028: //Chinese - Taiwan
                case 4100: //Chinese - Singapore
                case 5124: //Chinese - Macao
                case 2052: //Chinese - People's Republic of China
                    dictionary.LoadWords(Resources.zh_CN);
                    break;
                case 1042: //Korean
                    dictionary.LoadWords(Resources.ko);
                    break;
                default:
                    dictionary.LoadWords(Resources.en);
                    break;
            }
            return dictionary;
        }

        /// <summary>
        /// Converts words according to the dictionary we are using
        /// </summary>
        /// <param name="maximumLength">The maximumLength.</param>
        /// <param name="isDeterministic"> key for sequence generation.</param>
        /// <returns></returns>
        private string ApplyDictionary(int maximumLength, bool isDeterministic)
        {
            // An empty result is returned when no word can be found, for example when
            // maximumLength is 0 or negative, since the loop condition is false from the start.
            string convertedWords = "";
            int wordPos = 0;
            var pseudoWord = _currentDictionary.GetWordOfLength(maximumLength);
            // First choice is a single dictionary word with exactly the requested length.
            if (pseudoWord != null && pseudoWord.Words.Count > 0)
            {
                // Count - 1 is passed as the exclusive upper bound of Random.Next; in
                // deterministic mode the first word of the group is always taken.
                wordPos = GetWordPosition(isDeterministic, pseudoWord.Words.Count - 1);

                convertedWords = pseudoWord.Words[wordPos];
            }
            else
            {
                // We didn't find the complete translation.

                // Try to fill out with a combination of words
                int whileCount = 0;
                // Resetting to 0 makes the first GetWordLength call restart from the largest
                // allowed length.
                _nextDeterministicWordLength = 0;
                // The iteration cap bounds the loop when no word can be found for the lengths
                // requested; a word can leave the result longer than maximumLength because a
                // trailing space is appended after each one.
                while (convertedWords.Length < maximumLength && whileCount < 10000000)
                {
                    whileCount++;
                    var remainLength = maximumLength - convertedWords.Length;
                    // The remaining length is capped at the number of distinct word lengths loaded
                    // into the dictionary.
                    if (remainLength > _currentDictionary.PseudoWords.Count)
                    {
                        remainLength = _currentDictionary.PseudoWords.Count;
                    }

                    // Deterministic example: maximumLength 7, no 7-letter group, but a 6-letter
                    // group exists; the countdown yields 7 (not found), then 6, so the result is
                    // that 6-letter word plus a space, 7 characters, and the loop stops.
                    pseudoWord = _currentDictionary.GetWordOfLength(GetWordLength(isDeterministic, 1, remainLength));
                    // A length with no group adds nothing to the result; the loop simply asks for
                    // another length.
                    if (pseudoWord != null)
                    {
                        wordPos = GetWordPosition(isDeterministic, pseudoWord.Words.Count - 1);

                        convertedWords = convertedWords + pseudoWord.Words[wordPos] + " ";
                    }
                } // While length
            }
            return convertedWords;
        }

        /// <summary>
        /// Random mode returns a value from minimum up to but not including maximum, except that
        /// Random.Next returns minimum when both are equal.
        /// </summary>
        private int GetWordLength(bool isDeterministic, int minimum, int maximum)
        {
            if (!isDeterministic)
            {
                return _random.Next(minimum, maximum);
            }

            // When the countdown falls outside the range, for example 0 after the reset or above a
            // smaller remaining length, it restarts at maximum; otherwise each call returns one
            // less than the previous call.
            if (_nextDeterministicWordLength < minimum || _nextDeterministicWordLength > maximum)
            {
                _nextDeterministicWordLength = maximum;
            }

            int currentLength = _nextDeterministicWordLength;
            --_nextDeterministicWordLength;
            return currentLength;
        }

        /// <summary>
        /// Position 0 in deterministic mode makes the same input always produce the same words.
        /// </summary>
        private int GetWordPosition(bool isDeterministic, int maximum)
        {
            if (!isDeterministic)
            {
                return _random.Next(0, maximum);
            }

            return 0;
        }

        /// <summary>
        /// Generate the psedo translated sentence
        /// </summary>
        /// <param name="lastChar"></param>
        /// <param name="toPseudoTranslate">Text to manipulate</param>
        /// <param name="expansionLimit">The expansion limit.</param>
        /// <param name="capitalizeInitialLetter">if set to <c>true</c> [capitalize initial letter].</param>
        /// <param name="isDeterministic"></param>
        /// <param name="maximumTextLength"></param>
        /// <returns>The converted sentence</returns>
        public string GetPseudoText(string lastChar, string toPseudoTranslate, double expansionLimit, bool capitalizeInitialLetter, bool isDeterministic, int maximumTextLength)
        {
            // Sanity Check
            if (string.IsNullOrEmpty(toPseudoTranslate))
            {
                // Null or empty input is returned as given, without touching the separator.
                return toPseudoTranslate;
            }

            string pseudoTranslation = "";
            int lastLocation = 0;

            // Lets the separator record the source text before any GetDelimiter call, because some
            // separators look at source characters around each match.
            _stringSeparatorsHandler.InspectString(toPseudoTranslate);

            var matches = Regex.Matches(toPseudoTranslate, WordRegEx);
            foreach (Match match in matches)
            {
                if (maximumTextLength != -1)
                {
                    // The limit passed is the length still free after the text built so far and
                    // the current match; it can go negative, and then ApplyDictionary receives a
                    // negative length and adds nothing.
                    int allowedLen = ApplyExpansionLimit(match.Index - lastLocation, expansionLimit, maximumTextLength - (pseudoTranslation.Length + match.Length));
                    pseudoTranslation += ApplyDictionary(allowedLen, isDeterministic);
                }
                else
                {
                    // Reached only when maximumTextLength is -1, which ApplyExpansionLimit treats
                    // as no limit. Example: source "Hello world." at factor 1.5: "Hello" (5)
                    // becomes an 8-letter word, the space is kept, "world" becomes 8 letters, "."
                    // follows, and the end match adds a gap of length 0.
                    int allowedLen = ApplyExpansionLimit(match.Index - lastLocation, expansionLimit, maximumTextLength);
                    pseudoTranslation += ApplyDictionary(allowedLen, isDeterministic);
                }

                if (!string.IsNullOrEmpty(pseudoTranslation))
                {
                    // The separator needs the last character actually generated, not the last
                    // source character, because its spacing rules depend on the output.
                    lastChar = pseudoTranslation.Substring(pseudoTranslation.Length - 1);
                }

                var matchCategory = GetMatchCategory(match);
                // The delimiter may be kept, converted or dropped, depending on the separator for
                // this LCID.
                pseudoTranslation += _stringSeparatorsHandler.GetDelimiter(match, matchCategory, lastChar);

                // The next gap starts right after this match in the source; source indices and
                // output length are tracked separately.
                lastLocation = match.Index + match.Length;

                if (!string.IsNullOrEmpty(pseudoTranslation))
                {
                    lastChar = pseudoTranslation.Substring(pseudoTranslation.Length - 1);
                }
            }

            // Adds a generated word for any source text left after the last match.
            if (lastLocation < toPseudoTranslate.Length)
            {
                pseudoTranslation += ApplyDictionary(ApplyExpansionLimit(toPseudoTranslate.Length - lastLocation, expansionLimit, maximumTextLength - pseudoTranslation.Length), isDeterministic);
            }

            // capitalize
            if (capitalizeInitialLetter && pseudoTranslation.Length > 0)
            {
                string firstChar = pseudoTranslation.Substring(0, 1);

                // Only the first character is upper-cased, using the current culture; the rest of
                // the text is unchanged.
                pseudoTranslation = firstChar.ToUpper() + pseudoTranslation.Substring(1, pseudoTranslation.Length - 1);
            }

            // Separator post-processing runs on the whole assembled string, after capitalization.
            return _stringSeparatorsHandler.FinalizeString(pseudoTranslation);
        }

        /// <summary>
        /// Same walk over the matches as GetPseudoText, but each gap becomes a run of '$'
        /// characters of the scaled length, so the result has no dictionary words and no
        /// capitalization.
        /// </summary>
        public string GetPseudoDolar(string lastChar, string toPseudoTranslate, double expansionLimit, int maximumTextLength)
        {
            // Sanity Check
            if (string.IsNullOrEmpty(toPseudoTranslate))
            {
                return toPseudoTranslate;
            }

            string pseudoTranslation = "";
            int lastLocation = 0;

            _stringSeparatorsHandler.InspectString(toPseudoTranslate);

            var matches = Regex.Matches(toPseudoTranslate, WordRegEx);
            foreach (Match match in matches)
            {
                if (maximumTextLength != -1)
                {
                    // Math.Max keeps the limit at zero or above, because a negative length would
                    // make the string constructor throw.
                    int allowedLen = ApplyExpansionLimit(match.Index - lastLocation, expansionLimit, Math.Max(0, maximumTextLength - (pseudoTranslation.Length + match.Length)));
                    pseudoTranslation += GenerageDummyDolarString(allowedLen);
                }
                else
                {
                    int newLen = ApplyExpansionLimit(match.Index - lastLocation, expansionLimit, maximumTextLength);
                    pseudoTranslation += GenerageDummyDolarString(newLen);
                }

                var matchCategory = GetMatchCategory(match);
                // Here lastChar still holds the value from the previous iteration, so the
                // separator sees the last character before the '$' run just added.
                pseudoTranslation += _stringSeparatorsHandler.GetDelimiter(match, matchCategory, lastChar);

                lastLocation = match.Index + match.Length;

                if (!string.IsNullOrEmpty(pseudoTranslation))
                {
                    lastChar = pseudoTranslation.Substring(pseudoTranslation.Length - 1);
                }
            }

            if (lastLocation < toPseudoTranslate.Length)
            {
                int len = ApplyExpansionLimit(toPseudoTranslate.Length - lastLocation, expansionLimit, maximumTextLength - pseudoTranslation.Length);
                pseudoTranslation += GenerageDummyDolarString(len);
            }
            return _stringSeparatorsHandler.FinalizeString(pseudoTranslation);
        }

        /// <summary>
        /// Builds stringLength '$' characters; a negative length makes the string constructor
        /// throw.
        /// </summary>
        private string GenerageDummyDolarString(int stringLength)
        {
            return new string('$', stringLength);
        }

        /// <summary>
        /// Applies the expansion limit.
        /// </summary>
        /// <param name="oldLength">Length of the old.</param>
        /// <param name="expansionLimit"></param>
        /// <param name="remainingTextLength">The remainingTextLength.</param>
        /// <returns></returns>
        private int ApplyExpansionLimit(int oldLength, double expansionLimit, int remainingTextLength)
        {
            // remainingTextLength 0 yields 0, -1 means no limit, and any other value caps the
            // scaled length.
            int newLength = oldLength;
            if (remainingTextLength == 0)
            {
                return 0;
            }
            // Half values round away from zero: 5 characters at factor 1.3 give 6.5, which becomes
            // 7; with 4 characters left the result is capped at 4.
            newLength = Convert.ToInt32(Math.Round((oldLength * expansionLimit), 0, MidpointRounding.AwayFromZero));
            if (remainingTextLength == -1)
            {
                return newLength;
            }


            if (remainingTextLength < newLength)
            {
                return remainingTextLength;
            }
            return newLength;
        }

        /// <summary>
        /// Default separator: every delimiter is copied unchanged and the final text is not
        /// changed, while each category has its own virtual hook for subclasses.
        /// </summary>
        internal class WordsSeparator
        {
            /// <summary>
            /// Called once per translation before any delimiter lookup; the base class does not
            /// need the source.
            /// </summary>
            public virtual void InspectString(string text)
            {
            }

            /// <summary>
            /// Routes each match to the hook for its category; lastChar is the last character of
            /// the output built so far.
            /// </summary>
            public virtual string GetDelimiter(Match item, MatchCategory matchCategory, string lastChar)
            {
                switch (matchCategory)
                {
                    case MatchCategory.Space:
                        return GetSpaceDelimiter(item, lastChar);
                    case MatchCategory.Number:
                        return GetNumberDelimiter(item, lastChar);
                    case MatchCategory.Punctuation:
                        return GetPunctuationDelimiter(item, lastChar);
                    case MatchCategory.End:
                        return GetEndDelimiter(item, lastChar);
                    default:
                        return item.Value;
                }
            }

            public virtual string GetSpaceDelimiter(Match item, string lastChar)
            {
                return item.Value;
            }

            public virtual string GetNumberDelimiter(Match item, string lastChar)
            {
                return item.Value;
            }

            public virtual string GetEndDelimiter(Match item, string lastChar)
            {
                return item.Value;
            }

            public virtual string GetPunctuationDelimiter(Match item, string lastChar)
            {
                return item.Value;
            }

            /// <summary>
            /// Last step applied to the whole pseudo-translated string.
            /// </summary>
            public virtual string FinalizeString(string text)
            {
                return text;
            }
        }

        /// <summary>
        /// Shared space rules for Japanese, Thai and Chinese: spaces from the source are dropped
        /// unless they sit next to a number.
        /// </summary>
        internal class EasternAsianWordsSeparator : WordsSeparator
        {
            /// <summary>
            /// Source text saved by InspectString; match indexes point into it, so InspectString
            /// must run before GetSpaceDelimiter or indexing it fails on null.
            /// </summary>
            private string _text;

            public override void InspectString(string text)
            {
                _text = text;
            }

            /// <summary>
            /// lastChar comes from the generated output, while the character after the space is
            /// read from the source.
            /// </summary>
            public override string GetSpaceDelimiter(Match item, string lastChar)
            {
                // After a digit the space is kept, unless the next source character is one that
                // SpaceShouldRemovefterNumber accepts.
                if (!string.IsNullOrEmpty(lastChar) && char.IsNumber(lastChar, 0))
                {
                    int next = item.Index + item.Length;
                    if (next < _text.Length && SpaceShouldRemovefterNumber(_text[next]))
                    {
                        return string.Empty;
                    }

                    return item.Value;
                }

                // Before a digit the space is kept, unless the output so far ends in fullwidth
                // punctuation.
                if (item.Index + item.Length < _text.Length)
                {
                    if (char.IsNumber(_text, item.Index + item.Length))
                    {
                        if (!string.IsNullOrEmpty(lastChar) && IsFullWidthPunctuation(lastChar, 0))
                        {
                            return string.Empty;
                        }

                        return item.Value;
                    }
                }

                // A space that neither follows nor precedes a number is removed.
                return string.Empty;
            }

            /// <summary>
            /// Hook for subclasses that add more characters after which the space following a
            /// number is dropped.
            /// </summary>
            protected virtual bool SpaceShouldRemovefterNumber(char charAfterSpace)
            {
                return IsFullWidthPunctuation(charAfterSpace);
            }

            private bool IsFullWidthPunctuation(string text, int index)
            {
                return IsFullWidthPunctuation(text[index]);
            }

            /// <summary>
            /// char.IsPunctuation is checked first, so symbol characters inside the ranges below do
            /// not count.
            /// </summary>
            private bool IsFullWidthPunctuation(char c)
            {
                if (char.IsPunctuation(c))
                {
                    // The three ranges are the fullwidth forms of printable ASCII, the fullwidth
                    // currency and sign forms, and the start of the CJK symbols and punctuation
                    // block.
                    if (c >= '！' && c <= '～')
                    {
                        return true;
                    }

                    if (c >= '￠' && c <= '￦')
                    {
                        return true;
                    }

                    if (c >= '　' && c <= '〠')
                    {
                        return true;
                    }
                }

                return false;
            }
        }

        /// <summary>
        /// Converts an ASCII comma or period into the Japanese ideographic comma or full stop.
        /// </summary>
        internal class JapaneseSeparator : EasternAsianWordsSeparator
        {
            public override string GetPunctuationDelimiter(Match item, string lastChar)
            {
                // Only a one-character match is converted; anything else passes through unchanged.
                if (item.Value.Length == 1)
                {
                    switch (item.Value[0])
                    {
                        case ',':
                            return "、";
                        case '.':
                            return "。";
                    }
                }
                return item.Value;
            }

            /// <summary>
            /// After a number, a space is also dropped before an ASCII comma or period.
            /// </summary>
            protected override bool SpaceShouldRemovefterNumber(char charAfterSpace)
            {
                switch (charAfterSpace)
                {
                    case ',':
                    case '.':
                        return true;
                    default:
                        return base.SpaceShouldRemovefterNumber(charAfterSpace);
                }
            }
        }

        /// <summary>
        /// Turns an ASCII comma or period into a space, and keeps the same space rules after
        /// numbers as Japanese.
        /// </summary>
        internal class ThaiWordSeparator : EasternAsianWordsSeparator
        {
            public override string GetPunctuationDelimiter(Match item, string lastChar)
            {
                if (item.Value.Length == 1)
                {
                    switch (item.Value[0])
                    {
                        case ',':
                            return " ";
                        case '.':
                            return " ";
                    }
                }
                return item.Value;
            }

            protected override bool SpaceShouldRemovefterNumber(char charAfterSpace)
            {
                switch (charAfterSpace)
                {
                    case ',':
                    case '.':
                        return true;
                    default:
                        return base.SpaceShouldRemovefterNumber(charAfterSpace);
                }
            }
        }

        /// <summary>
        /// Drops every space, so the base space rules never apply here, and turns an ASCII comma or
        /// period into its fullwidth comma or ideographic full stop.
        /// </summary>
        internal class ChineseWordSeparator : EasternAsianWordsSeparator
        {
            public override string GetSpaceDelimiter(Match item, string lastChar)
            {
                return string.Empty;
            }

            public override string GetPunctuationDelimiter(Match item, string lastChar)
            {
                if (item.Value.Length == 1)
                {
                    switch (item.Value[0])
                    {
                        case ',':
                            return "，";
                        case '.':
                            return "。";
                    }
                }
                return item.Value;
            }
        }

        /// <summary>
        /// Korean separator that overrides GetDelimiter itself, so the per-category hooks are
        /// bypassed and every match is kept as is unless it falls inside a removable run of spaces.
        /// </summary>
        internal class KoreanWordSeparator : WordsSeparator
        {
            /// <summary>
            /// Runs of whitespace in the source that sit between a word character and an opening
            /// parenthesis.
            /// </summary>
            private MatchCollection _removeSeparators;
            /// <summary>
            /// Lookbehind and lookahead keep the word character and the parenthesis out of the
            /// match. For "Name (x)" it matches the single space at index 4.
            /// </summary>
            private const string KoreanRuleSeparator = @"(?<=\w)[\s]+(?=\()";

            public override void InspectString(string text)
            {
                _removeSeparators = Regex.Matches(text, KoreanRuleSeparator);
            }

            /// <summary>
            /// Get the delimiter.
            /// </summary>
            /// <param name="item">The item that contains the Index and Length properties used to look for the delimiter.</param>
            /// <param name="matchCategory">The match the item is a part of.</param>
            /// <param name="lastChar">The last character before this delimiter.</param>
            /// <returns>The delimiter; String.Empty if no desirous to show.</returns>
            public override string GetDelimiter(Match item, MatchCategory matchCategory, string lastChar)
            {
                // Continuing the example, the space match at index 4 starts inside that run and
                // yields an empty string, so the generated word is followed directly by "(".
                if (IsWithinForbiddenToken(item))
                {
                    return string.Empty;
                }
                return item.Value;
            }

            private bool IsWithinForbiddenToken(Match item)
            {
                // A match counts as inside a run when its start index lies within the run's span;
                // before InspectString has been called nothing is removed.
                return _removeSeparators != null && _removeSeparators.Cast<Match>().Any(i => i.Index <= item.Index && i.Index + i.Length > item.Index);
            }

            public override string FinalizeString(string text)
            {
                if (!string.IsNullOrEmpty(text))
                {
                    // Every semicolon becomes a comma and every colon a period across the whole
                    // output, including characters that came from the dictionary.
                    return text.Replace(';', ',').Replace(':', '.');
                }
                return text;
            }
        }
    }
}
