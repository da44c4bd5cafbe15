/*
 * Keeps the per-language spell checkers and the state they all consult: the standard dictionary
 * paths, the custom configuration, the loaded word lists and the ignore-all list. Checkers are
 * built lazily by GetSpellChecker and call back into the internal methods on each check, so
 * reloading or invalidating lists takes effect without rebuilding checkers. Most state is guarded
 * by one lock object; the ignore-all set has its own lock. Change notifications go through
 * OnSpellCheckerChanged, which SuspendEvents and ResumeEvents can hold back and merge into one
 * event.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using System.Xml.Linq;
using Microsoft.Extensions.Logging;
using Garletor.SpellChecking.Api;

namespace Garletor.SpellChecking.Hunspell
{
    /// <summary>
    /// Hands out a spell checker per language: the standard Hunspell dictionary that the standard configuration
    /// names for the language, together with the user's custom word lists for it and for all languages, and an
    /// ignore-all list shared by every language. Thread safe.
    /// </summary>
    /// <remarks>
    /// The standard configuration lists the dictionaries of the standard directory:
    /// <c>&lt;dictionaries&gt;&lt;dictionary isoCode="en-US" affix="en_US.aff" dictionary="en_US.dic" /&gt;&lt;/dictionaries&gt;</c>.
    /// </remarks>
    public class SpellCheckerManager : ISpellCheckerManager, IDisposable
    {
        private readonly string _standardDictionaryDirectory;
        private readonly string _customDictionaryDirectory;
        private readonly ILogger _logger;
        private readonly object _lockObject = new object();
        /// <summary>
        /// Maps an ISO code to its affix and dictionary paths; keys compare ignoring case but keep
        /// the spelling from the configuration.
        /// </summary>
        private readonly Dictionary<string, Tuple<string, string>> _standardDictionaries = new Dictionary<string, Tuple<string, string>>(StringComparer.OrdinalIgnoreCase);
        private readonly Dictionary<string, LanguageSpellChecker> _spellCheckers = new Dictionary<string, LanguageSpellChecker>(StringComparer.OrdinalIgnoreCase);
        /// <summary>
        /// Loaded word lists keyed by file name root, ignoring case; removing an entry forces a
        /// fresh read on next use.
        /// </summary>
        private readonly Dictionary<string, CustomDictionary> _customDictionaries = new Dictionary<string, CustomDictionary>(StringComparer.OrdinalIgnoreCase);
        /// <summary>
        /// Compared ordinally, so "Foo" and "foo" are separate entries; guarded by locking the set
        /// itself, not the lock object.
        /// </summary>
        private readonly HashSet<string> _ignoreAllWords = new HashSet<string>(StringComparer.Ordinal);
        private CustomDictionariesConfigInfo _customConfig = new CustomDictionariesConfigInfo();
        private ITokenizer _tokenizer;
        /// <summary>
        /// Nesting depth of SuspendEvents calls; the flag below records whether a change arrived
        /// while it was above zero.
        /// </summary>
        private int _suspendCount;
        private bool _changedWhileSuspended;

        public event EventHandler SpellCheckerChanged;

        public SpellCheckerManager(string standardDictionaryDirectory, string customDictionaryDirectory, ILogger logger)
        {
            _standardDictionaryDirectory = standardDictionaryDirectory;
            _customDictionaryDirectory = customDictionaryDirectory;
            _logger = logger;
        }

        public bool IsIgnoreAllListEmpty
        {
            get { lock (_ignoreAllWords) return _ignoreAllWords.Count == 0; }
        }

        public void LoadConfig(Stream standardConfigStream, Stream customConfigStream)
        {
            lock (_lockObject)
            {
                // A repeated isoCode replaces the earlier entry, and entries from earlier loads
                // stay unless replaced. Neither stream is closed here.
                foreach (XElement element in XDocument.Load(standardConfigStream).Root.Elements("dictionary"))
                {
                    _standardDictionaries[(string)element.Attribute("isoCode")] = Tuple.Create(
                        Path.Combine(_standardDictionaryDirectory, (string)element.Attribute("affix")),
                        Path.Combine(_standardDictionaryDirectory, (string)element.Attribute("dictionary")));
                }
                _customConfig = CustomDictionariesConfigInfo.LoadConfig(customConfigStream);
            }
        }

        /// <summary>
        /// Takes the new custom configuration from the stream, which it closes.
        /// </summary>
        public void ReloadCustomConfig(Stream customConfigStream)
        {
            using (customConfigStream)
            {
                lock (_lockObject)
                {
                    _customConfig = CustomDictionariesConfigInfo.LoadConfig(customConfigStream);
                    // Every loaded list is dropped, because the new configuration may name
                    // different files for the same roots.
                    _customDictionaries.Clear();
                }
            }
            OnSpellCheckerChanged();
        }

        /// <summary>
        /// A word list changed on disk: it is read again when next needed.
        /// </summary>
        public void NotifyCustomDictionaryChanged(string fileNameRoot)
        {
            lock (_lockObject)
            {
                _customDictionaries.Remove(fileNameRoot);
            }
            OnSpellCheckerChanged();
        }

        public ISpellChecker GetSpellChecker(string isoCode)
        {
            lock (_lockObject)
            {
                string key = FindStandardDictionary(isoCode);
                if (key == null)
                {
                    return null;
                }
                // Checkers are cached under the canonical key, so "en-us" and "EN-US" share one.
                // If building the standard checker throws, nothing is cached and the next call
                // tries again.
                if (!_spellCheckers.TryGetValue(key, out LanguageSpellChecker spellChecker))
                {
                    spellChecker = new LanguageSpellChecker(this, key, CreateStandardSpellChecker(key));
                    // Without a tokenizer set through SetTokenizer, the new checker's tokenizer is
                    // left untouched.
                    if (_tokenizer != null)
                    {
                        spellChecker.Tokenizer = _tokenizer;
                    }
                    _spellCheckers.Add(key, spellChecker);
                }
                return spellChecker;
            }
        }

        public bool IsLanguageSupported(string isoCode)
        {
            lock (_lockObject) return FindStandardDictionary(isoCode) != null;
        }

        public IList<string> GetSupportedLanguages()
        {
            lock (_lockObject) return _standardDictionaries.Keys.ToList();
        }

        public void SetTokenizer(ITokenizer tokenizer, bool changeExistingSpellCheckers)
        {
            lock (_lockObject)
            {
                _tokenizer = tokenizer;
                // With false, only checkers created later get the tokenizer.
                if (changeExistingSpellCheckers)
                {
                    foreach (LanguageSpellChecker spellChecker in _spellCheckers.Values)
                    {
                        spellChecker.Tokenizer = tokenizer;
                    }
                }
            }
            OnSpellCheckerChanged();
        }

        public void ClearIgnoreAllList()
        {
            lock (_ignoreAllWords) _ignoreAllWords.Clear();
            // Raised even when the list was already empty.
            OnSpellCheckerChanged();
        }

        public void SuspendEvents()
        {
            lock (_lockObject) _suspendCount++;
        }

        public void ResumeEvents()
        {
            bool raise;
            lock (_lockObject)
            {
                // The leading check keeps the count from going below zero on an unmatched call.
                // Example: two suspends, three changes, one resume leaves the count at 1 and
                // raises nothing; the second resume reaches 0 and raises a single event.
                raise = _suspendCount > 0 && --_suspendCount == 0 && _changedWhileSuspended;
                if (raise)
                {
                    _changedWhileSuspended = false;
                }
            }
            if (raise)
            {
                // Invoked outside the lock so handlers do not hold up other threads.
                SpellCheckerChanged?.Invoke(this, EventArgs.Empty);
            }
        }

        /// <summary>
        /// Ends any suspension without raising the changes held back meanwhile.
        /// </summary>
        public void ResetEvents()
        {
            lock (_lockObject)
            {
                _suspendCount = 0;
                _changedWhileSuspended = false;
            }
        }

        internal bool IsIgnored(string word)
        {
            lock (_ignoreAllWords) return _ignoreAllWords.Contains(word);
        }

        internal bool ChangeIgnoreAllWord(string word, bool add)
        {
            bool changed;
            lock (_ignoreAllWords) changed = add ? _ignoreAllWords.Add(word) : _ignoreAllWords.Remove(word);
            if (changed)
            {
                OnSpellCheckerChanged();
            }
            return changed;
        }

        /// <summary>
        /// The word lists of the language and of all languages.
        /// </summary>
        internal IList<CustomDictionaryInfo> GetCustomDictionaries(string isoCode)
        {
            lock (_lockObject)
            {
                // OrderBy on the flag puts false first, so the language's own lists come before
                // all-languages lists. The sort is stable, so configuration order is kept within
                // each group. The result is a copy taken under the lock.
                return _customConfig.Languages
                    .Where(language => language.IsAllLanguages || string.Equals(language.IsoCode, isoCode, StringComparison.OrdinalIgnoreCase))
                    .OrderBy(language => language.IsAllLanguages)
                    .SelectMany(language => language.CustomDictionaryList)
                    .ToList();
            }
        }

        /// <summary>
        /// The word list that new words of the language go into: the language's default, else the default of all
        /// languages; null when there is none.
        /// </summary>
        internal CustomDictionaryInfo GetDefaultCustomDictionary(string isoCode)
        {
            // Because of the ordering above, a default among the language's own lists wins over an
            // all-languages default.
            return GetCustomDictionaries(isoCode).FirstOrDefault(dictionary => dictionary.IsDefault);
        }

        internal CustomDictionary GetCustomDictionary(CustomDictionaryInfo info)
        {
            lock (_lockObject)
            {
                // The read happens under the manager lock, so other callers wait for the disk.
                if (!_customDictionaries.TryGetValue(info.FileNameRoot, out CustomDictionary dictionary))
                {
                    try
                    {
                        dictionary = CustomDictionary.Load(CustomDictionary.GetFilePath(_customDictionaryDirectory, info.FileNameRoot));
                    }
                    catch (Exception e) when (e is IOException || e is InvalidOperationException)
                    {
                        _logger.LogWarning(e, "Custom dictionary {0} not read", info.FileNameRoot);
                        // A failed read is not cached, so it is retried and logged again on every
                        // later lookup of that list.
                        return null;
                    }
                    _customDictionaries.Add(info.FileNameRoot, dictionary);
                }
                return dictionary;
            }
        }

        internal void OnSpellCheckerChanged()
        {
            lock (_lockObject)
            {
                // While suspended, changes only set the flag that ResumeEvents later turns into
                // one event.
                if (_suspendCount > 0)
                {
                    _changedWhileSuspended = true;
                    return;
                }
            }
            SpellCheckerChanged?.Invoke(this, EventArgs.Empty);
        }

        private string FindStandardDictionary(string isoCode)
        {
            if (string.IsNullOrEmpty(isoCode))
            {
                return null;
            }
            // Returns the key as stored, so "en-us" yields "en-US" when the configuration spelled
            // it that way. Callers hold the lock object.
            if (_standardDictionaries.ContainsKey(isoCode))
            {
                return _standardDictionaries.Keys.First(key => string.Equals(key, isoCode, StringComparison.OrdinalIgnoreCase));
            }
            return null;
        }

        private SpellChecker CreateStandardSpellChecker(string isoCode)
        {
            // Precondition: isoCode is a key of the map, as FindStandardDictionary ensures.
            var files = _standardDictionaries[isoCode];
            if (!File.Exists(files.Item1))
            {
                throw new SpellCheckerException(string.Format(StringResources.SpellCheckerManager_Exception_MissingSpellCheckerFile, "affix", files.Item1));
            }
            if (!File.Exists(files.Item2))
            {
                throw new SpellCheckerException(string.Format(StringResources.SpellCheckerManager_Exception_MissingSpellCheckerFile, "dictionary", files.Item2));
            }
            // The encoding is taken from the affix file; if none is detected, the engine is not
            // created.
            Encoding encoding = new EncodingDetector().GetEncoding(files.Item1);
            if (encoding == null)
            {
                throw new SpellCheckerException(string.Format(StringResources.SpellCheckerManager_Exception_CannotDetectEncoding, files.Item1));
            }
            return new SpellChecker(isoCode, files.Item1, files.Item2, encoding);
        }

        public void Dispose()
        {
            lock (_lockObject)
            {
                foreach (LanguageSpellChecker spellChecker in _spellCheckers.Values)
                {
                    spellChecker.Dispose();
                }
                // Emptying the cache means a later GetSpellChecker builds a new checker instead of
                // returning a disposed one.
                _spellCheckers.Clear();
            }
        }
    }
}
