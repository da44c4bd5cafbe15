/*
 * Maps a termbase index to a language over the stored entry, keeping the language as a code: a
 * null or empty code reads as a null Language, and a null Language writes a null code.
 */
using Garletor.Core.Globalization;

namespace Garletor.PackageApi.Implementation
{
    /// <summary>
    /// The index of a termbase that holds a language.
    /// </summary>
    public class TermbaseIndexMapping : ITermbaseIndexMapping
    {
        private readonly Xml.TermbaseIndexMapping _xml;

        internal TermbaseIndexMapping(Xml.TermbaseIndexMapping termbaseIndexMapping)
        {
            _xml = termbaseIndexMapping;
        }

        public Language Language
        {
            get { return PackageObject.ToLanguage(_xml.Language); }
            set { _xml.Language = PackageObject.ToLanguageCode(value); }
        }

        public string Index
        {
            get { return _xml.Index; }
            set { _xml.Index = value; }
        }
    }
}
