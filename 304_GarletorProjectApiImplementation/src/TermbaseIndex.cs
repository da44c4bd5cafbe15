using System;
using System.Linq;
using Garletor.Core.Globalization;

namespace Garletor.ProjectApi.Implementation
{
    class TermbaseIndex : ITermbaseIndex
    {
        private ITermbase _termbase;
        private Drarovex.Interop.MTTMO2.Index _mtIndex;

        public TermbaseIndex(Drarovex.Interop.MTTMO2.Index mtIndex, ITermbase termbase)
        {
            _mtIndex = mtIndex;
            _termbase = termbase;
        }

        /// <summary>
        /// Get the termbase that this index comes from
        /// </summary>
        public ITermbase Termbase
        {
            get { return _termbase; }
        }

        /// <summary>
        /// Get the name of the index
        /// </summary>
        public string Name
        {
            get { return _mtIndex.Label; }
        }

        /// <summary>
        /// Get the language of the index
        /// </summary>
        public Language Language
        {
            // A new Language is built from the index locale on every call.
            get { return new Language(_mtIndex.Locale); }
        }

        /// <summary>
        /// This will roughly compare languages.  It ignores certain attributes of cultures, such as region
        /// </summary>
        /// <param name="otherLanguage">The language to compare against</param>
        /// <returns>True if the two language share at least the first two characters of their ISO codes</returns>
        public bool RoughlyEquals(Language otherLanguage)
        {
            // Invalid languages never match. Only the first two characters are compared, so
            // "en-US" and "en-GB" match through "en"; an ISO code shorter than two characters
            // makes Substring throw.
            if (Language.IsValid && otherLanguage.IsValid)
                return Language.IsoCode.Substring(0, 2) == otherLanguage.IsoCode.Substring(0, 2);
            else
                return false;
        }
    }
}
