/*
 * Ranks a list of terms against a query. The query's script is detected by testing Unicode-range
 * regexes in a fixed order, then the query is normalized and split into words by a script-specific
 * extractor: character n-grams for CJK, short substrings for Thai, Khmer and Myanmar, letter runs
 * for RTL and Indic, and delimiter splitting otherwise. Each non-null term has its Score
 * overwritten with the best of a substring hit, per-word fuzzy scores from SQLScoring and a
 * whole-phrase score. Terms at or above the query script's threshold come back highest first. The
 * work runs synchronously and changes the input terms in place.
 */
namespace OpenAI.TerminologyScoreCalculator
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.Threading.Tasks;
    using System.Text.RegularExpressions;
    using System.Text;
    using System.Globalization;
    using OpenAI.TerminologyScoreCalculator.Utils;
    using OpenAI.TerminologyScoreCalculator.Models;

    public class Searcher
    {
        /// <summary>
        /// The ranges include kana, bopomofo and the halfwidth and fullwidth forms block, so
        /// fullwidth Latin text is also detected as CJK.
        /// </summary>
        private static readonly Regex CjkCharacterRegex = new Regex(
            @"[\u4e00-\u9fff\u3400-\u4dbf\u3040-\u309f\u30a0-\u30ff\uff00-\uffef\u3100-\u312f\u31a0-\u31bf]", 
            RegexOptions.Compiled);

        private static readonly Regex ArabicCharacterRegex = new Regex(
            @"[\u0600-\u06ff\u0750-\u077f\u08a0-\u08ff\ufb50-\ufdff\ufe70-\ufeff]", 
            RegexOptions.Compiled);

        private static readonly Regex HebrewCharacterRegex = new Regex(
            @"[\u0590-\u05ff\ufb1d-\ufb4f]", 
            RegexOptions.Compiled);

        private static readonly Regex IndicCharacterRegex = new Regex(
            @"[\u0900-\u097f\u0980-\u09ff\u0a00-\u0a7f\u0a80-\u0aff\u0b00-\u0b7f\u0b80-\u0bff\u0c00-\u0c7f\u0c80-\u0cff\u0d00-\u0d7f\u0d80-\u0dff]", 
            RegexOptions.Compiled);

        private static readonly Regex CyrillicCharacterRegex = new Regex(
            @"[\u0400-\u04ff\u0500-\u052f\u2de0-\u2dff\ua640-\ua69f]", 
            RegexOptions.Compiled);

        private static readonly Regex GreekCharacterRegex = new Regex(
            @"[\u0370-\u03ff\u1f00-\u1fff]", 
            RegexOptions.Compiled);

        private static readonly Regex ThaiCharacterRegex = new Regex(
            @"[\u0e00-\u0e7f]", 
            RegexOptions.Compiled);

        private static readonly Regex GeorgianCharacterRegex = new Regex(
            @"[\u10a0-\u10ff\u2d00-\u2d2f]", 
            RegexOptions.Compiled);

        private static readonly Regex ArmenianCharacterRegex = new Regex(
            @"[\u0530-\u058f\ufb13-\ufb17]", 
            RegexOptions.Compiled);

        private static readonly Regex KhmerCharacterRegex = new Regex(
            @"[\u1780-\u17ff\u19e0-\u19ff]", 
            RegexOptions.Compiled);

        private static readonly Regex MyanmarCharacterRegex = new Regex(
            @"[\u1000-\u109f\uaa60-\uaa7f]", 
            RegexOptions.Compiled);

        /// <summary>
        /// A blank or null query returns an empty list and leaves every term's Score untouched.
        /// </summary>
        public static async Task<List<TermResult>> SearchAsync(string searchText, List<TermResult> termResults)
        {
            if (string.IsNullOrWhiteSpace(searchText))
            {
                return new List<TermResult>();
            }

            var scriptType = DetectScriptType(searchText);
            var normalizedSearchText = SearchUtil.NormalizeSearchText(searchText, scriptType);
            return await FuzzySearchAsync(normalizedSearchText, termResults);
        }

        /// <summary>
        /// Script, words and threshold all come from the query, while each term's words are
        /// extracted by that term's own detected script.
        /// </summary>
        private static async Task<List<TermResult>> FuzzySearchAsync(string searchText, List<TermResult> terms)
        {
            var scriptType = DetectScriptType(searchText);
            var searchWords = ExtractWordsUniversal(searchText);
            var threshold = GetFuzzyThreshold(scriptType);

            foreach (var term in terms)
            {
                var bestScore = 0;

                if (term == null)
                {
                    continue;
                }

                var exactMatchTerm = ExactTermMatch(searchText, term.Text);
                if (exactMatchTerm == true)
                {
                    bestScore = 100;
                    term.Score = bestScore;
                    continue;
                }

                var candidateWords = ExtractWordsUniversal(term.Text);

                // Each query word takes its best score over the term's words. Only scores at or
                // above the threshold are averaged, using integer division, and 10 is added when
                // every query word passed. With a threshold of 45, scores 80 and 60 average 70 and
                // become 80; scores 80 and 40 keep only 80, so the result is 80 with no bonus.
                if (searchWords.Length > 1)
                {
                    var totalScore = 0;
                    var matchedWords = 0;

                    foreach (var searchWord in searchWords)
                    {
                        var bestWordScore = 0;
                        foreach (var candidateWord in candidateWords)
                        {
                            var score = SQLScoring.CalculateFuzzyScoreUniversal(searchWord, candidateWord, scriptType);
                            bestWordScore = Math.Max(bestWordScore, score);
                        }
                        
                        if (bestWordScore >= threshold)
                        {
                            totalScore += bestWordScore;
                            matchedWords++;
                        }
                    }

                    if (matchedWords > 0)
                    {
                        bestScore = totalScore / matchedWords;
                        if (matchedWords == searchWords.Length)
                            bestScore = Math.Min(100, bestScore + 10);
                    }
                }
                else if (searchWords.Length == 1)
                {
                    // A one-word query takes the plain maximum over the term's words, with no
                    // threshold or bonus.
                    var searchWord = searchWords[0];
                    foreach (var candidateWord in candidateWords)
                    {
                        var score = SQLScoring.CalculateFuzzyScoreUniversal(searchWord, candidateWord, scriptType);
                        bestScore = Math.Max(bestScore, score);
                    }
                }

                // Runs for every term and can only raise the score, so a query that yields no
                // words is scored on this alone.
                var fullPhraseScore = SQLScoring.CalculateFuzzyScoreUniversal(searchText, term.Text, scriptType);
                bestScore = Math.Max(bestScore, fullPhraseScore);

                // Written even for terms that then miss the threshold; those stay changed but are
                // left out of the result.
                term.Score = bestScore;
            }

            // OrderByDescending is stable, so terms with equal scores keep their input order.
            var scoredTerms = terms
                .Where(t => t != null && t.Score >= threshold)
                .OrderByDescending(t => t.Score)
                .ToList();

            return await Task.FromResult(scoredTerms);
        }

        /// <summary>
        /// True when the term text occurs inside the query, using an ordinal, case-sensitive
        /// comparison against the stored, un-normalized term. For example, the query tokyo tower
        /// matches the term tokyo but not Tokyo. Null or empty text never matches.
        /// </summary>
        private static bool ExactTermMatch(string searchText, string termText)
        {
            if (string.IsNullOrEmpty(searchText) || string.IsNullOrEmpty(termText))
            {
                return false;
            }

            return searchText.Contains(termText);
        }

        /// <summary>
        /// The first matching range wins in this order, so text with any CJK character is CJK even
        /// if it is mostly Latin; text that matches no range, or is empty, is Latin.
        /// </summary>
        private static ScriptType DetectScriptType(string text)
        {
            if (string.IsNullOrEmpty(text))
                return ScriptType.Latin;

            if (CjkCharacterRegex.IsMatch(text))
                return ScriptType.CJK;

            if (ArabicCharacterRegex.IsMatch(text))
                return ScriptType.Arabic;

            if (HebrewCharacterRegex.IsMatch(text))
                return ScriptType.Hebrew;

            if (IndicCharacterRegex.IsMatch(text))
                return ScriptType.Indic;

            if (ThaiCharacterRegex.IsMatch(text))
                return ScriptType.Thai;

            if (KhmerCharacterRegex.IsMatch(text))
                return ScriptType.Khmer;

            if (MyanmarCharacterRegex.IsMatch(text))
                return ScriptType.Myanmar;

            if (CyrillicCharacterRegex.IsMatch(text))
                return ScriptType.Cyrillic;

            if (GreekCharacterRegex.IsMatch(text))
                return ScriptType.Greek;

            if (GeorgianCharacterRegex.IsMatch(text))
                return ScriptType.Georgian;

            if (ArmenianCharacterRegex.IsMatch(text))
                return ScriptType.Armenian;

            return ScriptType.Latin;
        }

        /// <summary>
        /// Each text is split by its own detected script, so a query and a term may be split
        /// differently.
        /// </summary>
        private static string[] ExtractWordsUniversal(string text)
        {
            if (string.IsNullOrWhiteSpace(text))
                return Array.Empty<string>();

            var scriptType = DetectScriptType(text);

            return scriptType switch
            {
                ScriptType.CJK => ExtractCjkWords(text),
                ScriptType.Arabic or ScriptType.Hebrew => ExtractRtlWords(text),
                ScriptType.Indic => ExtractIndicWords(text),
                ScriptType.Thai or ScriptType.Khmer or ScriptType.Myanmar => ExtractSoutheastAsianWords(text),
                _ => ExtractLatinWords(text)
            };
        }

        /// <summary>
        /// Collects every letter, digit or CJK character, plus every run of 2, 3 or 4 consecutive
        /// such characters, into a set. So 東京都 yields 東, 京, 都, 東京, 京都 and 東京都; duplicates collapse
        /// and the order is unspecified. A query of two or more such characters therefore always
        /// takes the multi-word path.
        /// </summary>
        private static string[] ExtractCjkWords(string text)
        {
            var words = new HashSet<string>();

            for (int i = 0; i < text.Length; i++)
            {
                if (char.IsLetterOrDigit(text[i]) || CjkCharacterRegex.IsMatch(text[i].ToString()))
                {
                    words.Add(text[i].ToString());
                }
            }

            for (int i = 0; i < text.Length - 1; i++)
            {
                if (IsValidCjkCharacter(text[i]) && IsValidCjkCharacter(text[i + 1]))
                {
                    words.Add(text.Substring(i, 2));
                }
            }

            for (int i = 0; i < text.Length - 2; i++)
            {
                if (IsValidCjkCharacter(text[i]) && IsValidCjkCharacter(text[i + 1]) && IsValidCjkCharacter(text[i + 2]))
                {
                    words.Add(text.Substring(i, 3));
                }
            }

            for (int i = 0; i < text.Length - 3; i++)
            {
                if (IsValidCjkCharacter(text[i]) && IsValidCjkCharacter(text[i + 1]) && IsValidCjkCharacter(text[i + 2]) && IsValidCjkCharacter(text[i + 3]))
                {
                    words.Add(text.Substring(i, 4));
                }
            }

            return words.ToArray();
        }

        /// <summary>
        /// Letters and nonspacing marks build the current word, and whitespace or punctuation ends
        /// it. Any other character, such as a digit or symbol, is dropped without ending the word,
        /// so ab1cd becomes the single word abcd.
        /// </summary>
        private static string[] ExtractRtlWords(string text)
        {
            var words = new List<string>();
            var currentWord = new StringBuilder();

            for (int i = 0; i < text.Length; i++)
            {
                var c = text[i];
                
                if (char.IsLetter(c) || char.GetUnicodeCategory(c) == UnicodeCategory.NonSpacingMark)
                {
                    currentWord.Append(c);
                }
                else if (char.IsWhiteSpace(c) || char.IsPunctuation(c))
                {
                    if (currentWord.Length > 0)
                    {
                        words.Add(currentWord.ToString());
                        currentWord.Clear();
                    }
                }
            }

            if (currentWord.Length > 0)
            {
                words.Add(currentWord.ToString());
            }

            return words.Where(w => w.Length > 0).ToArray();
        }

        /// <summary>
        /// Keeps only characters in the Indic ranges and combining marks; whitespace or punctuation
        /// splits words. Everything else, including Latin letters and digits, is dropped. Latin
        /// words in mixed text therefore vanish, and Indic pieces around a dropped character join
        /// into one word.
        /// </summary>
        private static string[] ExtractIndicWords(string text)
        {
            var words = new List<string>();
            var currentWord = new StringBuilder();

            for (int i = 0; i < text.Length; i++)
            {
                var c = text[i];
                
                if (IndicCharacterRegex.IsMatch(c.ToString()) || char.GetUnicodeCategory(c) == UnicodeCategory.NonSpacingMark ||
                    char.GetUnicodeCategory(c) == UnicodeCategory.SpacingCombiningMark)
                {
                    currentWord.Append(c);
                }
                else if (char.IsWhiteSpace(c) || char.IsPunctuation(c))
                {
                    if (currentWord.Length > 0)
                    {
                        words.Add(currentWord.ToString());
                        currentWord.Clear();
                    }
                }
            }

            if (currentWord.Length > 0)
            {
                words.Add(currentWord.ToString());
            }

            return words.Where(w => w.Length > 0).ToArray();
        }

        /// <summary>
        /// Collects every substring of length 1 to 6 that contains at least one Thai, Khmer or
        /// Myanmar character; a substring may also hold spaces or other scripts. A 10-character
        /// text tests 10 + 9 + 8 + 7 + 6 + 5 = 45 substrings.
        /// </summary>
        private static string[] ExtractSoutheastAsianWords(string text)
        {
            var words = new HashSet<string>();
            
            for (int length = 1; length <= Math.Min(6, text.Length); length++)
            {
                for (int i = 0; i <= text.Length - length; i++)
                {
                    var segment = text.Substring(i, length);
                    if (IsValidSoutheastAsianText(segment))
                    {
                        words.Add(segment);
                    }
                }
            }
            
            return words.ToArray();
        }

        /// <summary>
        /// Splits only on whitespace and . , ; : ! ?, then normalizes each piece as Latin; hyphens,
        /// quotes and other punctuation stay inside words.
        /// </summary>
        private static string[] ExtractLatinWords(string text)
        {
            return text.Split(new char[] { ' ', '\t', '\n', '\r', '.', ',', ';', ':', '!', '?' }, 
                            StringSplitOptions.RemoveEmptyEntries)
                      .Select(w => SearchUtil.NormalizeSearchText(w, ScriptType.Latin))
                      .Where(w => !string.IsNullOrEmpty(w))
                      .ToArray();
        }

        private static bool IsValidCjkCharacter(char c)
        {
            return char.IsLetterOrDigit(c) || CjkCharacterRegex.IsMatch(c.ToString());
        }

        /// <summary>
        /// IsMatch succeeds on a match anywhere, so one such character in the segment is enough.
        /// </summary>
        private static bool IsValidSoutheastAsianText(string text)
        {
            return ThaiCharacterRegex.IsMatch(text) || 
                   KhmerCharacterRegex.IsMatch(text) || 
                   MyanmarCharacterRegex.IsMatch(text);
        }

        /// <summary>
        /// Chosen by the query's script and applied both to each query word and to the final
        /// filter; CJK admits scores from 30, while Latin and the remaining scripts admit scores
        /// from 45.
        /// </summary>
        private static int GetFuzzyThreshold(ScriptType scriptType)
        {
            return scriptType switch
            {
                ScriptType.CJK => 30,
                ScriptType.Arabic or ScriptType.Hebrew => 35,
                ScriptType.Indic or ScriptType.Thai or ScriptType.Khmer or ScriptType.Myanmar => 40,
                _ => 45
            };
        }
    }
}
