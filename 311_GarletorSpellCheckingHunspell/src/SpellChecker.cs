/*
 * Spell checks words for one language by forwarding each query to a Dictionary built from an affix
 * file, a dictionary file and a given encoding, and refuses every word change.
 */
using System.Collections.Generic;
using System.Text;
using Garletor.Core.Globalization;
using Garletor.SpellChecking.Api;
using Garletor.SpellChecking.HunspellWrapper;

namespace Garletor.SpellChecking.Hunspell
{
    public class SpellChecker : AbstractSpellChecker
    {
        private readonly Dictionary _dictionary;
        private readonly string _isoCode;

        public SpellChecker(string isoCode, string affixFilename, string dictionaryFilename, Encoding dictionaryEncoding)
        {
            _isoCode = isoCode;
            // The dictionary is built once here and reused for every check until Dispose.
            _dictionary = new Dictionary(affixFilename, dictionaryFilename, dictionaryEncoding);
        }

        public override string IsoCode
        {
            get { return _isoCode; }
        }

        public override bool IsValidWord(string word)
        {
            return _dictionary.IsValidWord(word);
        }

        public override IList<string> CheckWord(string word)
        {
            return _dictionary.CheckWord(word);
        }

        /// <summary>
        /// Always false; AddWord and RemoveWord below return false without touching the dictionary.
        /// </summary>
        public override bool CanAddWord
        {
            get { return false; }
        }

        public override bool AddWord(string word)
        {
            return false;
        }

        public override bool RemoveWord(string word)
        {
            return false;
        }

        /// <summary>
        /// Disposes the dictionary whether or not disposing is true, then lets the base class clean
        /// up.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            _dictionary.Dispose();
            base.Dispose(disposing);
        }
    }
}
