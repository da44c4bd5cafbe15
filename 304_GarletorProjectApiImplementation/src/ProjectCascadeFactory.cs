using System;
using System.Collections.Generic;
using System.Linq;
using Garletor.LanguagePlatform.TranslationMemoryApi;
using Garletor.TranslationResourcesApi.TM;

namespace Garletor.ProjectApi.Implementation
{
    /// <summary>
    /// Builds the cascade of a project's translation providers for one language direction: each
    /// enabled main and project provider of the cascade in force that the filter keeps, in the
    /// sort's order, opened through the project's translation provider cache, with the penalty of
    /// its cascade entry. Providers that cannot be opened are handed to the server events and left
    /// out, as are those without the language direction.
    /// </summary>
    public class ProjectCascadeFactory
    {
        private readonly ITranslationProviderCache _translationProviderCache;
        private readonly ITranslationProviderCredentialStore _credentialStore;
        private readonly IServerEvents _serverEvents;
        private readonly IEnumerable<IMultiTmLanguageDirectionFactory> _multiTmLanguageDirectionFactories;

        public ProjectCascadeFactory(ITranslationProviderCache translationProviderCache, ITranslationProviderCredentialStore credentialStore,
            IServerEvents serverEvents, IEnumerable<IMultiTmLanguageDirectionFactory> multiTmLanguageDirectionFactories)
        {
            _translationProviderCache = translationProviderCache;
            _credentialStore = credentialStore;
            _serverEvents = serverEvents;
            _multiTmLanguageDirectionFactories = multiTmLanguageDirectionFactories ?? new IMultiTmLanguageDirectionFactory[0];
        }

        /// <summary>
        /// With <paramref name="allowCombinedLanguageDirections"/>, neighbouring entries whose
        /// language directions a multi-TM factory takes are searched as one language direction,
        /// which keeps each one's penalty.
        /// </summary>
        public ProjectCascade CreateCascade(ProjectCascadeSettings settings, bool refreshCache, bool allowCombinedLanguageDirections)
        {
            ProjectCascadeItem cascadeItem = settings.EffectiveCascadeItem;
            List<ProjectCascadeEntryData> entriesData = GetEntriesData(cascadeItem);
            if (settings.Filter != null)
            {
                entriesData.RemoveAll(data => settings.Filter(data));
            }
            if (settings.Sort != null)
            {
                entriesData.Sort(settings.Sort);
            }

            List<ProjectCascadeEntry> entries = new List<ProjectCascadeEntry>();
            IMultiTmLanguageDirection combined = null;
            foreach (ProjectCascadeEntryData data in entriesData)
            {
                ITranslationProviderLanguageDirection direction = GetLanguageDirection(data, settings, refreshCache);
                if (direction == null)
                {
                    continue;
                }
                int penalty = data.ProjectCascadeEntryItem.Penalty;
                if (allowCombinedLanguageDirections)
                {
                    if (combined != null && combined.CanAddLanguageDirection(direction))
                    {
                        combined.AddLanguageDirection(direction, penalty);
                        continue;
                    }
                    IMultiTmLanguageDirectionFactory factory = _multiTmLanguageDirectionFactories.FirstOrDefault(f => f.Supports(direction));
                    combined = factory == null ? null : factory.CreateLanguageDirection(direction, penalty);
                    if (combined != null)
                    {
                        entries.Add(new ProjectCascadeEntry(combined, 0, data));
                        continue;
                    }
                }
                entries.Add(new ProjectCascadeEntry(direction, penalty, data));
            }

            return new ProjectCascade(entries, cascadeItem.StopSearchingWhenResultsFound, false,
                settings.LanguageDirection.SourceCulture, settings.LanguageDirection.TargetCulture);
        }

        /// <summary>
        /// The enabled providers of the cascade, each entry's main provider before its project
        /// providers.
        /// </summary>
        private static List<ProjectCascadeEntryData> GetEntriesData(ProjectCascadeItem cascadeItem)
        {
            List<ProjectCascadeEntryData> entriesData = new List<ProjectCascadeEntryData>();
            for (int index = 0; index < cascadeItem.CascadeEntryItems.Count; index++)
            {
                ProjectCascadeEntryItem entryItem = cascadeItem.CascadeEntryItems[index];
                ITranslationProviderItem main = entryItem.MainTranslationProviderItem;
                if (main != null && main.Enabled)
                {
                    entriesData.Add(new ProjectCascadeEntryData(cascadeItem, entryItem, index, ProjectCascadeEntryType.Main, null, main));
                }
                for (int projectIndex = 0; projectIndex < entryItem.ProjectTranslationProviderItems.Count; projectIndex++)
                {
                    ITranslationProviderItem projectItem = entryItem.ProjectTranslationProviderItems[projectIndex];
                    if (projectItem != null && projectItem.Enabled)
                    {
                        entriesData.Add(new ProjectCascadeEntryData(cascadeItem, entryItem, index, ProjectCascadeEntryType.Project, projectIndex, projectItem));
                    }
                }
            }
            return entriesData;
        }

        /// <summary>
        /// Null when the provider cannot be opened (the server events are told why) or does not
        /// have the language direction.
        /// </summary>
        private ITranslationProviderLanguageDirection GetLanguageDirection(ProjectCascadeEntryData data, ProjectCascadeSettings settings, bool refreshCache)
        {
            ITranslationProviderItem item = data.TranslationProviderItem;
            bool performUpdate = !settings.ReadOnly && data.ProjectCascadeEntryItem.PerformUpdate;
            ITranslationProvider provider;
            try
            {
                provider = _translationProviderCache.GetTranslationProvider(item.Uri, item.State, _credentialStore, performUpdate, refreshCache);
            }
            catch (TranslationProviderAuthenticationException exception)
            {
                if (_serverEvents == null)
                {
                    throw;
                }
                _serverEvents.HandleTranslationProviderAuthenticationException(item, exception, performUpdate);
                return null;
            }
            catch (Exception exception)
            {
                if (_serverEvents == null)
                {
                    throw;
                }
                _serverEvents.HandleTranslationProviderException(item, exception);
                return null;
            }
            if (provider == null || !provider.SupportsLanguageDirection(settings.LanguageDirection))
            {
                return null;
            }
            return provider.GetLanguageDirection(settings.LanguageDirection);
        }
    }
}
