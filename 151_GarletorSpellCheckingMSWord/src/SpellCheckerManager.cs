/*
 * Owns one hidden Word process that every per-language checker shares, and hands those checkers
 * out by culture name. The constructor starts Word, opens a blank document and records each Word
 * language that has an active spelling dictionary under its culture name. GetSpellChecker then
 * creates a checker for a supported language on first request and caches it. Ignore-all changes in
 * any checker, tokenizer changes and clearing of ignore lists all lead to the one
 * SpellCheckerChanged event, which SuspendEvents and ResumeEvents can batch. Dispose quits Word
 * without saving.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Runtime.InteropServices;
using Microsoft.Extensions.Logging;
using Microsoft.Office.Core;
using Microsoft.Office.Interop.Word;
using Garletor.SpellChecking.Api;

namespace Garletor.SpellChecking.MSWord
{
    /// <summary>
    /// Drives an invisible Word instance: the languages for which Word has a spelling dictionary are the supported
    /// ones, and each gets a <see cref="SpellChecker"/> with its own ignore-all list. Starting Word throws where Word
    /// is not installed, which the extension reports as not available.
    /// </summary>
    internal class SpellCheckerManager : ISpellCheckerManager, IDisposable
    {
        private readonly ILogger _logger;
        private readonly object _lockObject = new object();
        /// <summary>
        /// Both maps compare keys ignoring case, so "en-us" finds "en-US". _languages is filled
        /// only in the constructor, while _spellCheckers grows on demand under _lockObject.
        /// </summary>
        private readonly Dictionary<string, Language> _languages = new Dictionary<string, Language>(StringComparer.OrdinalIgnoreCase);
        private readonly Dictionary<string, SpellChecker> _spellCheckers = new Dictionary<string, SpellChecker>(StringComparer.OrdinalIgnoreCase);
        private Application _wordApplication;
        private ITokenizer _tokenizer;
        /// <summary>
        /// Nesting depth of SuspendEvents calls. While it is above zero, a change only sets
        /// _changedWhileSuspended.
        /// </summary>
        private int _suspendCount;
        private bool _changedWhileSuspended;

        public event EventHandler SpellCheckerChanged;

        public SpellCheckerManager(ILoggerFactory loggerFactory)
        {
            _logger = loggerFactory.CreateLogger<SpellCheckerManager>();
            _wordApplication = new Application();
            _wordApplication.Visible = false;
            // Forces macros off in anything this hidden instance opens.
            _wordApplication.AutomationSecurity = MsoAutomationSecurity.msoAutomationSecurityForceDisable;

            // Word gives spelling suggestions only while a document is open.
            object missing = Type.Missing;
            _wordApplication.Documents.Add(ref missing, ref missing, ref missing, ref missing);

            foreach (Language language in _wordApplication.Languages)
            {
                if (language.ActiveSpellingDictionary == null)
                {
                    continue;
                }
                try
                {
                    // The Word language ID is taken as a Windows LCID, so 1033 gives "en-US". If
                    // two Word languages map to the same name, the later one stays in the map.
                    _languages[new CultureInfo((int)language.ID).Name] = language;
                }
                catch (ArgumentException)
                {
                    // CultureInfo throws ArgumentException for an ID with no matching culture, and
                    // that language is left out.
                    _logger.LogDebug("Word language {0} has no culture", language.Name);
                }
            }
        }

        public int IgnoreAllListCount
        {
            get
            {
                lock (_lockObject)
                {
                    // Sums only the checkers created so far, so a language that was never
                    // requested counts zero. For example, 3 ignored words in en-US and 2 in de-DE
                    // give 5.
                    int count = 0;
                    foreach (SpellChecker spellChecker in _spellCheckers.Values)
                    {
                        count += spellChecker.IgnoreAllWordCount;
                    }
                    return count;
                }
            }
        }

        public ISpellChecker GetSpellChecker(string isoCode)
        {
            lock (_lockObject)
            {
                // There is one checker per culture name, and later calls return the same cached
                // instance, so its ignore-all list lasts for the session.
                if (_spellCheckers.TryGetValue(isoCode, out SpellChecker spellChecker))
                {
                    return spellChecker;
                }
                if (!_languages.TryGetValue(isoCode, out Language language))
                {
                    return null;
                }
                // The language's local name is what the checker passes to Word as its main
                // dictionary.
                spellChecker = new SpellChecker(_wordApplication, isoCode, language.NameLocal);
                // Replaces the checker's default tokenizer only when one has been set.
                if (_tokenizer != null)
                {
                    spellChecker.Tokenizer = _tokenizer;
                }
                // These handlers send each add or remove of an ignore-all word to the manager's
                // change event.
                spellChecker.WordAdded += (sender, e) => OnSpellCheckerChanged();
                spellChecker.WordRemoved += (sender, e) => OnSpellCheckerChanged();
                _spellCheckers.Add(isoCode, spellChecker);
                return spellChecker;
            }
        }

        public bool IsLanguageSupported(string isoCode)
        {
            // A null code is answered false before the lookup, because the dictionary lookup
            // throws on a null key.
            return isoCode != null && _languages.ContainsKey(isoCode);
        }

        public IList<string> GetSupportedLanguages()
        {
            return new List<string>(_languages.Keys);
        }

        public void SetTokenizer(ITokenizer tokenizer, bool changeExistingSpellCheckers)
        {
            lock (_lockObject)
            {
                _tokenizer = tokenizer;
                // When this is false, only checkers created afterwards get the new tokenizer,
                // through GetSpellChecker.
                if (changeExistingSpellCheckers)
                {
                    foreach (SpellChecker spellChecker in _spellCheckers.Values)
                    {
                        spellChecker.Tokenizer = tokenizer;
                    }
                }
            }
            // Raised after the lock is released, so handlers run without holding it.
            OnSpellCheckerChanged();
        }

        public void ClearAllLanguageIgnoreLists()
        {
            lock (_lockObject)
            {
                foreach (SpellChecker spellChecker in _spellCheckers.Values)
                {
                    spellChecker.ClearIgnoreAllWords();
                }
            }
            OnSpellCheckerChanged();
        }

        public void SuspendEvents()
        {
            _suspendCount++;
        }

        public void ResumeEvents()
        {
            // For example, Suspend twice, then three changes, then Resume once raises nothing; a
            // second Resume raises one event. A Resume at depth zero does nothing.
            if (_suspendCount > 0 && --_suspendCount == 0 && _changedWhileSuspended)
            {
                _changedWhileSuspended = false;
                SpellCheckerChanged?.Invoke(this, EventArgs.Empty);
            }
        }

        /// <summary>
        /// Ends any suspension without raising the changes held back meanwhile.
        /// </summary>
        public void ResetEvents()
        {
            _suspendCount = 0;
            _changedWhileSuspended = false;
        }

        private void OnSpellCheckerChanged()
        {
            if (_suspendCount > 0)
            {
                _changedWhileSuspended = true;
                return;
            }
            SpellCheckerChanged?.Invoke(this, EventArgs.Empty);
        }

        public void Dispose()
        {
            lock (_lockObject)
            {
                foreach (SpellChecker spellChecker in _spellCheckers.Values)
                {
                    spellChecker.Dispose();
                }
                _spellCheckers.Clear();
                if (_wordApplication != null)
                {
                    // With saveChanges false, Word closes the blank document opened in the
                    // constructor without saving it.
                    object saveChanges = false;
                    object missing = Type.Missing;
                    try
                    {
                        _wordApplication.Quit(ref saveChanges, ref missing, ref missing);
                    }
                    catch (COMException e)
                    {
                        _logger.LogWarning(e, "Word did not quit");
                    }
                    // Clearing the field makes a second Dispose skip the quit, even when Quit
                    // threw.
                    _wordApplication = null;
                }
            }
        }
    }
}
