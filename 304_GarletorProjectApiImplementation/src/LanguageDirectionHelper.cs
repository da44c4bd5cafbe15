using System.Collections.Generic;
using Garletor.LanguagePlatform.Core;
using Garletor.LanguagePlatform.TranslationMemoryApi;

namespace Garletor.ProjectApi.Implementation
{
    /// <summary>
    /// Builds the cascade of a project's language direction, and names translation providers.
    /// </summary>
    public static class LanguageDirectionHelper
    {
        /// <summary>
        /// The whole cascade of the language direction, in its own order.
        /// </summary>
        public static ProjectCascade CreateCascade(ILanguageDirection languageDirection, bool readOnly)
        {
            return CreateCascade(languageDirection, null, null, readOnly, false);
        }

        /// <summary>
        /// The cascade of the language direction: its own when it overrides the project's, else
        /// the project's; opened through the project's translation provider cache.
        /// </summary>
        public static ProjectCascade CreateCascade(ILanguageDirection languageDirection, ProjectCascadeEntryDataFilterFunction filter,
            IComparer<ProjectCascadeEntryData> sort, bool readOnly, bool refreshCache)
        {
            IProjectConfiguration configuration = languageDirection.Configuration;
            ProjectCascadeSettings settings = new ProjectCascadeSettings(configuration.CascadeItem, languageDirection.CascadeItem,
                new LanguagePair(languageDirection.SourceLanguage.CultureInfo, languageDirection.TargetLanguage.CultureInfo));
            settings.Filter = filter;
            settings.Sort = sort;
            settings.ReadOnly = readOnly;
            return CreateCascadeFactory(languageDirection).CreateCascade(settings, refreshCache, false);
        }

        /// <summary>
        /// The factory of the language direction's cascades: it opens the providers through the
        /// project's translation provider cache and tells the projects provider's server events of
        /// those it cannot open.
        /// </summary>
        public static ProjectCascadeFactory CreateCascadeFactory(ILanguageDirection languageDirection)
        {
            IProjectConfiguration configuration = languageDirection.Configuration;
            ProjectConfiguration configurationImpl = configuration as ProjectConfiguration;
            IServerEvents serverEvents = configurationImpl != null && configurationImpl.ProjectsProviderImpl != null
                ? configurationImpl.ProjectsProviderImpl.ServerEvents
                : null;
            return new ProjectCascadeFactory(configuration.TranslationProviderCache, null, serverEvents, null);
        }

        /// <summary>
        /// The name the provider's factory gives it; null when no factory takes its address.
        /// </summary>
        public static string GetTranslationProviderName(ITranslationProviderItem translationProviderItem)
        {
            ITranslationProviderFactory factory = TranslationProviderManager.GetTranslationProviderFactory(translationProviderItem.Uri);
            if (factory == null)
            {
                return null;
            }
            TranslationProviderInfo info = factory.GetTranslationProviderInfo(translationProviderItem.Uri, translationProviderItem.State);
            return info == null ? null : info.Name;
        }
    }
}
