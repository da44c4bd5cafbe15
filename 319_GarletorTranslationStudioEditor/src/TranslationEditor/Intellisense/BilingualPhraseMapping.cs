/*
 * Finds target phrases for the phrases in a source text by looking them up in SQLite AutoSuggest
 * dictionaries. The dictionary file list is rebuilt whenever the active document changes, the
 * document's language direction reports changed dictionaries, or this TM preference changes, and
 * BilingualPhraseMappingUpdated is raised after each rebuild. ComputeSuggestions splits the text
 * into one- to three-word phrases and queries every listed file for each phrase.
 */
using System;
using System.Collections.Generic;
using System.Data.SQLite;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using Garletor.ProjectApi;
using Garletor.TranslationStudio.Api.Editor;
using Garletor.TranslationStudio.Common.AutoSuggest;

namespace Garletor.TranslationStudio.Editor.TranslationEditor.Intellisense
{
    /// <summary>
    /// The AutoSuggest dictionaries of the document being edited (those of its project's language direction, and the
    /// one the TM preference names): for the phrases of one to three words of a source text, the target phrases the
    /// dictionaries map them to, best first (at most the preference's number a phrase).
    /// </summary>
    public class BilingualPhraseMapping : IBilingualPhraseMapping
    {
        /// <summary>
        /// A word is a run of letters or digits, optionally joined to another run by an apostrophe,
        /// a right single quote or a hyphen, so "don't" and "well-known" are one word each.
        /// </summary>
        private static readonly Regex Word = new Regex(@"[\p{L}\p{N}]+(?:['\u2019\-][\p{L}\p{N}]+)*");
        private const int MaximumPhraseLength = 3;

        private readonly IIntellisensePreferenceTM _preference;
        private ITranslatableDocument _document;
        /// <summary>
        /// Starts empty, so Enabled is false until LoadDictionaries finds an existing file.
        /// </summary>
        private List<string> _dictionaryFiles = new List<string>();

        public BilingualPhraseMapping(IIntellisensePreferenceTM preference, IIntellisensePreferences preferences)
        {
            _preference = preference;
            // Reacts to every preference change; the handler reloads only when the change belongs
            // to this preference's category.
            preferences.PreferenceChanged += Preferences_PreferenceChanged;
        }

        /// <summary>
        /// Escapes each special token ID and joins them with "|" into one alternation pattern.
        /// </summary>
        public string SpecialTokensExpression => string.Join("|", TokenizerCache.Instance.SpecialTokenIDs.Select(Regex.Escape));

        public bool Enabled => _preference.Enabled && _dictionaryFiles.Count > 0;

        public double Priority => _preference.Priority;

        public event EventHandler BilingualPhraseMappingUpdated;

        public void ActiveDocumentChanged(IDocument document)
        {
            // Unhooks the previous document first, so changes to its dictionaries stop triggering
            // reloads after it is replaced.
            if (_document != null)
            {
                UnhookAutoSuggestDictionariesChangedEvents(_document);
            }
            _document = document as ITranslatableDocument;
            if (_document != null)
            {
                HookAutoSuggestDictionariesChangedEvents(_document);
            }
            // Runs even when the new document is not translatable, which leaves the file list
            // empty.
            LoadDictionaries();
        }

        public IList<string> ComputeSuggestions(string sourceText)
        {
            var suggestions = new List<string>();
            if (!Enabled || string.IsNullOrEmpty(sourceText))
            {
                return suggestions;
            }
            // For "the red car" the words are the, red and car, which give six phrases: the three
            // words, "the red", "red car" and "the red car". The set drops any phrase that
            // repeats.
            var words = Word.Matches(sourceText).Cast<Match>().Select(match => match.Value).ToList();
            var phrases = new HashSet<string>();
            for (var length = 1; length <= MaximumPhraseLength; length++)
            {
                for (var start = 0; start + length <= words.Count; start++)
                {
                    phrases.Add(string.Join(" ", words.Skip(start).Take(length)));
                }
            }
            foreach (var file in _dictionaryFiles)
            {
                // Opens one connection per dictionary file and reuses a single command for all
                // phrases.
                using (var connection = new SQLiteConnection(AutoSuggestUtil.GetConnectionString(file)))
                using (var command = new SQLiteCommand("SELECT t FROM T WHERE s = @s ORDER BY p DESC LIMIT @n", connection))
                {
                    connection.Open();
                    var source = command.Parameters.Add("@s", System.Data.DbType.String);
                    // Takes the preference's maximum, but never less than 1, so a setting of 0 or
                    // below still returns one target for each phrase.
                    command.Parameters.AddWithValue("@n", Math.Max(1, _preference.MaxTargetPhrases));
                    foreach (var phrase in phrases)
                    {
                        // Changes only the value of the existing parameter between queries.
                        source.Value = phrase;
                        using (var reader = command.ExecuteReader())
                        {
                            while (reader.Read())
                            {
                                var target = reader.GetString(0);
                                // A target already found, whether from an earlier phrase or an
                                // earlier file, keeps its first position and is not added again.
                                if (!suggestions.Contains(target))
                                {
                                    suggestions.Add(target);
                                }
                            }
                        }
                    }
                }
            }
            return suggestions;
        }

        public void HookAutoSuggestDictionariesChangedEvents(IDocument document)
        {
            var dictionaries = Dictionaries(document as ITranslatableDocument);
            if (dictionaries != null)
            {
                dictionaries.AutoSuggestDictionariesChanged += Dictionaries_Changed;
            }
        }

        public void UnhookAutoSuggestDictionariesChangedEvents(IDocument document)
        {
            var dictionaries = Dictionaries(document as ITranslatableDocument);
            if (dictionaries != null)
            {
                dictionaries.AutoSuggestDictionariesChanged -= Dictionaries_Changed;
            }
        }

        private static IAutoSuggestDictionaries Dictionaries(ITranslatableDocument document)
        {
            var descriptor = document?.Descriptor;
            // Returns null when the document has no project or no target language, and then no
            // dictionaries are hooked or loaded.
            if (descriptor?.Project == null || descriptor.TargetLanguage == null)
            {
                return null;
            }
            return descriptor.Project.GetLanguageDirection(descriptor.TargetLanguage)?.AutoSuggestDictionaries;
        }

        private void Dictionaries_Changed(object sender, AutoSuggestDictionariesChangedEventArgs e)
        {
            LoadDictionaries();
        }

        private void Preferences_PreferenceChanged(object sender, IntellisensePreferenceChangeEventArgs e)
        {
            if (e.CategoryId == _preference.Id)
            {
                LoadDictionaries();
            }
        }

        private void LoadDictionaries()
        {
            var files = new List<string>();
            var dictionaries = Dictionaries(_document);
            if (dictionaries != null)
            {
                files.AddRange(dictionaries.Select(dictionary => dictionary.FilePath));
            }
            // The preference's phrase mapping file is added only while a document is active.
            if (_document != null && !string.IsNullOrEmpty(_preference.PhraseMappingFilePath))
            {
                files.Add(_preference.PhraseMappingFilePath);
            }
            // Keeps only files that exist on disk, with duplicate paths removed ignoring case. The
            // updated event is raised after every reload, even when the list is unchanged.
            _dictionaryFiles = files.Where(file => !string.IsNullOrEmpty(file) && File.Exists(file)).Distinct(StringComparer.OrdinalIgnoreCase).ToList();
            BilingualPhraseMappingUpdated?.Invoke(this, EventArgs.Empty);
        }
    }
}
