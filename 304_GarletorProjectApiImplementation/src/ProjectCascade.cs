using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using Garletor.LanguagePlatform.TranslationMemoryApi;

namespace Garletor.ProjectApi.Implementation
{
    /// <summary>
    /// The cascade of a project's translation providers for one language direction, as
    /// <see cref="ProjectCascadeFactory"/> builds it from the project's settings.
    /// </summary>
    public class ProjectCascade : Cascade<ProjectCascadeEntry>
    {
        public ProjectCascade(IEnumerable<ProjectCascadeEntry> cascadeEntries, bool stopSearchingWhenResultsFound, bool bestMatchesOnly,
            CultureInfo sourceLanguage, CultureInfo targetLanguage)
            : base(cascadeEntries, stopSearchingWhenResultsFound, bestMatchesOnly, sourceLanguage, targetLanguage)
        {
        }

        /// <summary>
        /// The names of the entries' translation providers, in cascade order and joined by
        /// commas; null when no entry has a name.
        /// </summary>
        public string GetTranslationProviderNames()
        {
            List<string> names = CascadeEntries
                .Select(entry => LanguageDirectionHelper.GetTranslationProviderName(entry.ProjectCascadeEntryData.TranslationProviderItem))
                .Where(name => !string.IsNullOrEmpty(name))
                .ToList();
            return names.Count == 0 ? null : string.Join(",", names);
        }
    }
}
