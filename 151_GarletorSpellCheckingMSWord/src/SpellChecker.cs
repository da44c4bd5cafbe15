/*
 * Answers spell-check queries for one language by combining a per-session ignore-all set with
 * calls to a shared Word instance. IsValidWord checks the set first and asks Word only when the
 * word is not in it. CheckWord builds on IsValidWord and then asks Word for suggestions. Adding or
 * removing an ignore-all word raises the base class's word events, which the manager turns into
 * its change notification.
 */
using System.Collections.Generic;
using Microsoft.Office.Interop.Word;
using Garletor.SpellChecking.Api;

namespace Garletor.SpellChecking.MSWord
{
    /// <summary>
    /// Checks words of one language against Word's main dictionary for it; words ignored with "ignore all" are
    /// kept here for the session. Word's own dictionaries are not changed, so words can't be added.
    /// </summary>
    internal class SpellChecker : AbstractSpellChecker
    {
        private readonly Application _wordApplication;
        private readonly string _isoCode;
        /// <summary>
        /// Held as object because the Word interop methods take the dictionary as a ref object
        /// argument.
        /// </summary>
        private readonly object _mainDictionary;
        /// <summary>
        /// Uses the default ordinal, case-sensitive comparison, so "Word" and "word" are separate
        /// entries. Every access locks the set itself.
        /// </summary>
        private readonly HashSet<string> _ignoreAllWords = new HashSet<string>();

        public SpellChecker(Application wordApplication, string isoCode, string mainDictionary)
        {
            _wordApplication = wordApplication;
            _isoCode = isoCode;
            _mainDictionary = mainDictionary;
        }

        public override string IsoCode => _isoCode;

        public int IgnoreAllWordCount
        {
            get { lock (_ignoreAllWords) return _ignoreAllWords.Count; }
        }

        public override bool IsValidWord(string word)
        {
            lock (_ignoreAllWords)
            {
                if (_ignoreAllWords.Contains(word))
                {
                    return true;
                }
            }
            // Word's optional arguments are passed as Type.Missing. The dictionary is copied to a
            // local because a ref argument may be written by the callee, and this keeps the
            // readonly field as it was. The Word call runs outside the lock.
            object missing = System.Type.Missing;
            object mainDictionary = _mainDictionary;
            return _wordApplication.CheckSpelling(word, ref missing, ref missing, ref mainDictionary);
        }

        public override IList<string> CheckWord(string word)
        {
            if (IsValidWord(word))
            {
                return null;
            }
            object missing = System.Type.Missing;
            object mainDictionary = _mainDictionary;
            SpellingSuggestions suggestions = _wordApplication.GetSpellingSuggestions(word, ref missing, ref missing, ref mainDictionary, ref missing);
            // Null covers both a valid word and a misspelling for which Word offers no
            // suggestions.
            if (suggestions.Count == 0)
            {
                return null;
            }
            var result = new List<string>(suggestions.Count);
            // The Word collection is indexed from 1, so the loop runs from 1 to Count inclusive.
            for (int i = 1; i <= suggestions.Count; i++)
            {
                result.Add(suggestions[i].Name);
            }
            return result;
        }

        public override bool CanAddWord => false;

        public override bool AddWord(string word) => false;

        public override bool RemoveWord(string word) => false;

        public override bool CanAddIgnoreAllWord => true;

        public override bool AddIgnoreAllWord(string word)
        {
            bool added;
            lock (_ignoreAllWords)
            {
                added = _ignoreAllWords.Add(word);
            }
            // The event is raised only for a new word and only after the lock is released, so a
            // duplicate add just returns false.
            if (added)
            {
                OnWordAdded(new SpellCheckerWordEventArgs(word));
            }
            return added;
        }

        public override bool RemoveIgnoreAllWord(string word)
        {
            bool removed;
            lock (_ignoreAllWords)
            {
                removed = _ignoreAllWords.Remove(word);
            }
            if (removed)
            {
                OnWordRemoved(new SpellCheckerWordEventArgs(word));
            }
            return removed;
        }

        /// <summary>
        /// Raises no event; the manager raises a single change notification after clearing every
        /// checker.
        /// </summary>
        public void ClearIgnoreAllWords()
        {
            lock (_ignoreAllWords)
            {
                _ignoreAllWords.Clear();
            }
        }
    }
}
