/*
 * Picks the first termbase, in list order, whose languages cover both the source and the target
 * culture of a language direction. It returns null when the list is null or when no termbase
 * matches.
 */
using Garletor.LanguageCloud.TerminologyProvider.Model;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;

namespace Garletor.LanguageCloud.TerminologyProvider.Helpers
{
    static class DefaultTermbaseFinder
    {
        public static ProjectTermbase GetDefaultTermbaseForLanguageDirection(List<ProjectTermbase> termbases, CultureInfo sourceLanguage, CultureInfo targetLanguage)
        {
            if (termbases == null) return null;
            foreach (var termbase in termbases)
            {
                var isTargetSupported = IsLanguageSupported(termbase, targetLanguage);
                var isSourceSupported = IsLanguageSupported(termbase, sourceLanguage);
                if (isSourceSupported && isTargetSupported)
                {
                    return termbase;
                }
            }
            return null;
        }

        private static bool IsLanguageSupported(ProjectTermbase termbase,CultureInfo language)
        {
            // A language matches on its exact culture name or on its parent's name, so a target of
            // de-DE also matches a termbase that lists only de.
            return termbase.Languages.Any(l => string.Equals(l.Name, language.Name) || string.Equals(l.Name, language.Parent.Name));
        }
    }
}
