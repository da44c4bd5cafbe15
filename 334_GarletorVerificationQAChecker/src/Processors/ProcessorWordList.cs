/*
 * Builds one regex per wrong word in the constructor, so the word list and its whole-word and
 * ignore-case options are fixed when the processor is created. Process then runs every regex on
 * the plain target. Each match is reported with its correct word attached as a suggested
 * replacement.
 */
using System.Collections.Generic;
using System.Text.RegularExpressions;
using Garletor.Verification.QAChecker.MessagesUI;
using Garletor.Verification.QAChecker.Settings;

namespace Garletor.Verification.QAChecker.Processors
{
    /// <summary>
    /// Reports each word of the word list found in a target (as a whole word or anywhere, with or without case), with
    /// its correct word as the suggested change.
    /// </summary>
    internal class ProcessorWordList : IQAProcessor
    {
        private const string WordListKey = "WordList";

        private readonly WordListSettings _settings;
        private readonly List<KeyValuePair<WrongWordDef, Regex>> _words = new List<KeyValuePair<WrongWordDef, Regex>>();

        public ProcessorWordList(WordListSettings wordListSettings)
        {
            _settings = wordListSettings;
            foreach (var wrongWord in wordListSettings.WrongWordPairs ?? new CustomObservableList<WrongWordDef>())
            {
                // Null entries and empty wrong words are skipped, since an empty pattern would
                // match at every position.
                if (string.IsNullOrEmpty(wrongWord?.WrongWord))
                {
                    continue;
                }
                // Escaping makes the wrong word match literally, so "e.g." matches only those four
                // characters.
                var pattern = Regex.Escape(wrongWord.WrongWord);
                if (wordListSettings.WordListWholeWord)
                {
                    // The lookarounds require that no word character stand just before or after
                    // the word, which also works for words that begin or end with a symbol. "C++"
                    // then matches in "use C++ now" but not in "C++x".
                    pattern = @"(?<!\w)" + pattern + @"(?!\w)";
                }
                _words.Add(new KeyValuePair<WrongWordDef, Regex>(wrongWord,
                    new Regex(pattern, wordListSettings.WordListIgnoreCase ? RegexOptions.IgnoreCase : RegexOptions.None)));
            }
        }

        public bool Process(QASegmentPair currentPair)
        {
            var target = currentPair.TargetText.PlainText;
            foreach (var word in _words)
            {
                foreach (Match match in word.Value.Matches(target))
                {
                    // A null correct word formats as empty text in the message, and the suggestion
                    // pair carries an empty string in its place.
                    currentPair.ReportTarget(this, _settings.CheckWordListSeverity,
                        string.Format(StringResources.Message_WordList, match.Value, word.Key.CorrectWord), WordListKey,
                        StringResources.Message_WordList_Description, match.Index, match.Length,
                        new KeyValuePair<string, string>(match.Value, word.Key.CorrectWord ?? string.Empty));
                }
            }
            return true;
        }

        public string GetMessageType(string messageKey)
        {
            // An unknown key yields the class's full name, a comma and the key.
            return messageKey == WordListKey ? QAMessageTypes.WordList : GetType().FullName + "," + messageKey;
        }
    }
}
