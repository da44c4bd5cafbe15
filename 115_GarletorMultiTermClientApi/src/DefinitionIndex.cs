using System;

namespace Garletor.MultiTerm.Client.Api
{
    /// <summary>
    /// A language index of a termbase definition: its label (the cultural label the termbase shows)
    /// and its headword locale, such as "en-US".
    /// </summary>
    public class DefinitionIndex
    {
        public DefinitionIndex(string label, string locale)
        {
            Label = label;
            Locale = locale;
        }

        public string Label { get; private set; }

        public string Locale { get; private set; }

        /// <summary>
        /// Whether both indexes are of one language: the whole locale when the sublanguage must
        /// match ("en-US" and "en-GB" differ), else its language part ("en"). Case is ignored.
        /// </summary>
        public bool IsSameLanguage(DefinitionIndex index, bool mustMatchSublanguage)
        {
            if (Locale == null || index.Locale == null)
            {
                return false;
            }
            if (mustMatchSublanguage)
            {
                return string.Equals(Locale, index.Locale, StringComparison.OrdinalIgnoreCase);
            }
            return string.Equals(Language(Locale), Language(index.Locale), StringComparison.OrdinalIgnoreCase);
        }

        public override string ToString()
        {
            return Label;
        }

        private static string Language(string locale)
        {
            int separator = locale.IndexOf('-');
            return separator < 0 ? locale : locale.Substring(0, separator);
        }
    }
}
