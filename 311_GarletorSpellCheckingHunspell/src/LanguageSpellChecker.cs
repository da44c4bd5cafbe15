/*
 * Answers spelling questions for one language by asking the manager for shared state on every
 * call: the ignore-all list, the word lists configured for the language and for all languages, and
 * the loaded lists themselves. The standard checker supplies suggestions. Adding or removing a
 * word edits the default word list, saves it, then raises this checker's event and the manager's
 * change event.
 */
using System.Collections.Generic;
using Garletor.SpellChecking.Api;

namespace Garletor.SpellChecking.Hunspell
{
    /// <summary>
    /// The spell checker the manager hands out for a language: a word is right when the standard dictionary, one
    /// of the user's word lists for the language or for all languages, or the ignore-all list has it. Added
    /// words go into the default word list.
    /// </summary>
    internal class LanguageSpellChecker : AbstractSpellChecker
    {
        private readonly SpellCheckerManager _manager;
        private readonly string _isoCode;
        private readonly SpellChecker _standardSpellChecker;

        public LanguageSpellChecker(SpellCheckerManager manager, string isoCode, SpellChecker standardSpellChecker)
        {
            _manager = manager;
            _isoCode = isoCode;
            _standardSpellChecker = standardSpellChecker;
        }

        public override string IsoCode => _isoCode;

        /// <summary>
        /// The in-memory checks run first. The custom lists are then tried in the manager's order:
        /// the language's own lists, then the all-languages ones. A list that cannot be read comes
        /// back as null, so it counts as not holding the word.
        /// </summary>
        public override bool IsValidWord(string word)
        {
            if (_manager.IsIgnored(word) || _standardSpellChecker.IsValidWord(word))
            {
                return true;
            }
            foreach (CustomDictionaryInfo info in _manager.GetCustomDictionaries(_isoCode))
            {
                if (_manager.GetCustomDictionary(info)?.Contains(word) == true)
                {
                    return true;
                }
            }
            return false;
        }

        public override IList<string> CheckWord(string word)
        {
            // A valid word gives null rather than an empty list, so a word known only to a custom
            // list gets no suggestions.
            return IsValidWord(word) ? null : _standardSpellChecker.CheckWord(word);
        }

        public override bool CanAddWord => _manager.GetDefaultCustomDictionary(_isoCode) != null;

        public override bool AddWord(string word) => ChangeWord(word, true);

        public override bool RemoveWord(string word) => ChangeWord(word, false);

        public override bool CanAddIgnoreAllWord => true;

        public override bool AddIgnoreAllWord(string word) => _manager.ChangeIgnoreAllWord(word, true);

        public override bool RemoveIgnoreAllWord(string word) => _manager.ChangeIgnoreAllWord(word, false);

        private bool ChangeWord(string word, bool add)
        {
            CustomDictionaryInfo info = _manager.GetDefaultCustomDictionary(_isoCode);
            CustomDictionary dictionary = info == null ? null : _manager.GetCustomDictionary(info);
            if (dictionary == null)
            {
                return false;
            }
            bool changed;
            // The lock is on the loaded list object, which checkers of several languages share
            // when the default is an all-languages list. Concurrent edits and saves therefore do
            // not interleave. A failed save throws SpellCheckerException, and the edit stays in
            // memory.
            lock (dictionary)
            {
                changed = add ? dictionary.Words.Add(word) : dictionary.Words.Remove(word);
                if (changed)
                {
                    try
                    {
                        dictionary.Save();
                    }
                    catch (System.IO.IOException e)
                    {
                        throw new SpellCheckerException(e.Message, e);
                    }
                }
            }
            // Events are raised outside the lock and only when Add or Remove reported a change.
            if (changed)
            {
                if (add)
                {
                    OnWordAdded(new SpellCheckerWordEventArgs(word));
                }
                else
                {
                    OnWordRemoved(new SpellCheckerWordEventArgs(word));
                }
                _manager.OnSpellCheckerChanged();
            }
            return changed;
        }

        protected override void Dispose(bool disposing)
        {
            _standardSpellChecker.Dispose();
            base.Dispose(disposing);
        }
    }
}
