/*
 * Merges a server-side XML project description into a local Project and its owning repository.
 * Update runs the steps in a fixed order: settings and general info, users, language directions,
 * analysis bands, the project cascade, termbases, and finally project files. One bundle list built
 * from the XML serves every step that resolves settings bundles by Guid. For cascades, termbases
 * and auto-suggest dictionaries, the server list replaces the local one. Local-only items are
 * first captured with the key of the item before them, then reinserted after that item or
 * appended. Enabled flags are carried over by URI or name and default to true.
 */
using Garletor.Core.Globalization;
using Garletor.Core.Settings;
using Garletor.ProjectApi.Implementation.Interfaces;
using Garletor.ProjectApi.Implementation.Xml;
using Garletor.ProjectApi.TermbaseApi;

#region Using

using System;
using System.Collections.Generic;
using System.Linq;
using Garletor.ProjectApi.Implementation.Server;
using Garletor.ProjectApi.Implementation.TermbaseApi;
using Customer = Garletor.ProjectApi.Implementation.Xml.Customer;

#endregion

namespace Garletor.ProjectApi.Implementation.Repositories
{
    /// <summary>
    /// Keeps no state besides the owning repository, which it writes into for users, analysis
    /// bands, settings bundles and project files.
    /// </summary>
    internal class ProjectRepositoryUpdater
    {
        private readonly ProjectRepository _projectRepository;

        public ProjectRepositoryUpdater(ProjectRepository caller)
        {
            _projectRepository = caller;
        }

        /// <summary>
        /// Later steps depend on earlier ones: language directions are added before files are
        /// imported. Termbases are rebuilt from the XML language directions after those directions
        /// exist locally.
        /// </summary>
        internal void Update(Project project, Implementation.Xml.Project xmlProject, IProjectSettingsUpdater settingsUpdater)
        {
            // Built once and passed to settings, language direction and file import, so every Guid
            // lookup reads the same parsed bundles.
            SettingsBundlesList settingsBundlesList = new SettingsBundlesList(xmlProject.SettingsBundles);

            UpdateSettings(project, settingsUpdater, xmlProject, settingsBundlesList);

            _projectRepository.AddOrUpdateUsers(xmlProject.Users);

            AddOrUpdateLanguageDirections(project, xmlProject.LanguageDirections, settingsBundlesList);

            // Bands are replaced only when the XML has at least one; a null or empty list leaves
            // the local bands as they are. For example, bands with minimum values 50, 75 and 95
            // become the array [50, 75, 95].
            if ((xmlProject.AnalysisBands != null) && (xmlProject.AnalysisBands.Count > 0))
            {
                _projectRepository.SetAnalysisBands(xmlProject.AnalysisBands.Select(b => b.MinimumMatchValue).ToArray());
            }

            if (xmlProject.CascadeItem != null)
            {
                // The converted cascade is only compared with the project's own; the project
                // cascade is edited only when they differ.
                ProjectCascadeItem cascadeItem = CascadeItemConverter.ToObject(xmlProject.CascadeItem, project);
                UpdateTranslationProviderCascade(cascadeItem, project.CascadeItem);
            }

            var termbaseConfiguration = xmlProject.TermbaseConfiguration;
            if (termbaseConfiguration != null)
            {
                // All termbase changes are made on this copy and reach the project only through
                // the assignment below.
                var projectTermbaseConfiguration = project.TermbaseConfiguration.Copy();

                UpdateTermbases(termbaseConfiguration, projectTermbaseConfiguration, xmlProject.LanguageDirections);

                project.TermbaseConfiguration = projectTermbaseConfiguration;
            }

            foreach (Xml.ProjectFile xmlProjectFile in xmlProject.ProjectFiles)
            {
                ImportXmlProjectFile(project, xmlProjectFile, settingsBundlesList);
            }
        }

        #region UPDATE TERMBASES

    /// <summary>
    /// Replaces or clears the termbase server, then copies recognition options, rebuilds the
    /// termbase list and rebuilds the language indexes. The Uri constructor throws on a malformed
    /// connection string.
    /// </summary>
    private void UpdateTermbases(Xml.TermbaseConfiguration updatedConfig, IProjectTermbaseConfiguration localConfig, List<Xml.LanguageDirection> projectLangPairs)
    {
      var factory = localConfig.Factory;

      // Handle Termbase server
      localConfig.TermbaseServer = updatedConfig.TermbaseServer == null
        ? null
        : factory.CreateTermbaseServer(new Uri(updatedConfig.TermbaseServer.ServerConnectionUri));

      // Handle Recognition options
      CopyRecognitionOptions(updatedConfig, localConfig);

      // Handle Termbases
      CopyTermbases(updatedConfig, localConfig, factory);

      // Handle Language Indexes
      UpdateLanguageIndexes(updatedConfig, localConfig, projectLangPairs, factory);
    }

    #endregion

    #region UPDATE TRANSLATION PROVIDER CASCADE

    /// <summary>
    /// Starts from whether the two flags match. When the incoming item overrides its parent, the
    /// entry counts must also match. Every non-file-based local entry must then have an incoming
    /// entry with the same host, path and query, compared case-insensitively with scheme and port
    /// ignored, and the same State, compared case-sensitively. File-based local entries are skipped
    /// in matching but still count toward the totals. For example, a local cascade of 3 entries,
    /// one of them a file TM, against 2 incoming entries is treated as different.
    /// </summary>
    private void UpdateTranslationProviderCascade(ProjectCascadeItem fromCascadeItem, ProjectCascadeItem toCascadeItem)
    {
      // Compare the sent in cascade item with the local one - if all equal then nothing to do
      bool equal = toCascadeItem.StopSearchingWhenResultsFound == fromCascadeItem.StopSearchingWhenResultsFound
                   && toCascadeItem.OverrideParent == fromCascadeItem.OverrideParent;

      // Without an override the entries are not compared, so only the two flags decide.
      if (fromCascadeItem.OverrideParent)
      {
        // Check the entries in the sent cascade item
        if (fromCascadeItem.CascadeEntryItems.Count != toCascadeItem.CascadeEntryItems.Count)
        {
          equal = false;
        }
        else
        {
          // The match runs from local to incoming only; an extra incoming entry is detected only
          // through the count check.
          foreach (var localCascadeEntryItem in toCascadeItem.CascadeEntryItems)
          {
            // Skip file based translation memories these are external local to the user machine and should not be compared with the Xml ones.
            var localItem = localCascadeEntryItem.MainTranslationProviderItem;
            if (localItem.IsFileBasedTranslationMemory())
            {
              continue;
            }
            var found = false;
            foreach (var remoteCascadeEntryItem in fromCascadeItem.CascadeEntryItems)
            {
              var remoteItem = remoteCascadeEntryItem.MainTranslationProviderItem;
              {
                if ((Uri.Compare(localItem.Uri, remoteItem.Uri, UriComponents.Host | UriComponents.Path | UriComponents.Query,
                  UriFormat.SafeUnescaped, StringComparison.OrdinalIgnoreCase) == 0) &&
                    (string.Compare(localItem.State, remoteItem.State, StringComparison.InvariantCulture) == 0))

                {
                  found = true;
                }
              }
            }
            // Once any local entry has no match, equal stays false for the rest of the loop.
            equal &= found;
          }
        }
      }

      if (equal)
      {
        return;
      }

      EditCascadeItem(fromCascadeItem, toCascadeItem);
    }

    #endregion
    
    #region ADD OR UPDATE LANGUAGE DIRECTION

    /// <summary>
    /// Reuses the local direction for the source and target pair or adds a new one. Both paths cast
    /// to the concrete LanguageDirection type. Settings are replaced only when the XML bundle Guid
    /// is in the list. Dictionaries are merged only when the XML list is non-null. The cascade is
    /// compared and edited the same way as the project-level one.
    /// </summary>
    private void AddOrUpdateLanguageDirection(Project project,
        Xml.LanguageDirection languageDirection, SettingsBundlesList settingsBundlesList)
        {
            var sourceLanguage = new Language(languageDirection.SourceLanguageCode);
            var targetLanguage = new Language(languageDirection.TargetLanguageCode);

            var projectLanguageDirection = (LanguageDirection)project.GetLanguageDirection(sourceLanguage, targetLanguage) ?? (LanguageDirection)project.AddLanguageDirection(sourceLanguage, targetLanguage);
            if (settingsBundlesList.ContainsSettingsBundle(languageDirection.SettingsBundleGuid))
            {
                projectLanguageDirection.Settings = settingsBundlesList.GetSettingsBundle(languageDirection.SettingsBundleGuid, project.Settings);
            }

            if (languageDirection.AutoSuggestDictionaries != null)
            {
                // A non-null but empty XML list still runs the merge, which removes every server
                // dictionary and keeps the local ones.
                UpdateAutoSuggestDictionaries(projectLanguageDirection, languageDirection);
            }

            if (languageDirection.CascadeItem != null)
            {
                ProjectCascadeItem cascadeItem = CascadeItemConverter.ToObject(languageDirection.CascadeItem, project);
                UpdateTranslationProviderCascade(cascadeItem, projectLanguageDirection.CascadeItem);
            }
        }

        /// <summary>
        /// Suppresses one setting in the incoming bundle and applies general project info unless
        /// the name is the sentinel checked below. When the bundle has content, it imports the
        /// bundle's view-service settings into the project settings. It then imports the whole
        /// bundle into the repository's own bundle and saves it.
        /// </summary>
        private void UpdateSettings(Project project, IProjectSettingsUpdater settingsUpdater, Xml.Project xmlProject, SettingsBundlesList settingsBundlesList)
    {
      var projectSettings = project.Settings;

      var fileBasedSettingsBundle = settingsBundlesList.GetSettingsBundle(xmlProject.SettingsBundleGuid);
            // Applied to the incoming bundle before any of it is imported further down.
            settingsUpdater.SuppressSetting(fileBasedSettingsBundle, "FileViewServiceSettings", "SelectedTargetLanguageCode");

            // A project name equal to this sentinel skips the whole general-info update.
            if (xmlProject.GeneralProjectInfo.Name != "$$__missing__$$")
            {
                var generalInfoProject = xmlProject.GeneralProjectInfo;
                // The due date is converted to local time, but the completion date is passed
                // unconverted. The organization path is an empty string when there is no bundle.
                // Customer name and email are null when the XML has no customer.
                project.ApplySynchronizationInfo(generalInfoProject.Name, generalInfoProject.Description,
                    generalInfoProject.DueDateSpecified ? generalInfoProject.DueDate.ToLocalTime() : null,
                    (fileBasedSettingsBundle != null) ? fileBasedSettingsBundle.GetSettingsGroup<PublishProjectOperationSettings>().
                        OrganizationPath : string.Empty, EnumConvert.ConvertProjectStatus(generalInfoProject.Status),
                    generalInfoProject.CompletedAtSpecified
                        ? generalInfoProject.CompletedAt
                        : null, generalInfoProject.Customer?.Name,
                    generalInfoProject.Customer?.Email);
            }

            // Imports only from a bundle that is non-null and non-empty; otherwise local settings
            // stay untouched.
            if (!((fileBasedSettingsBundle == null) || fileBasedSettingsBundle.IsEmpty))
            {
                var viewServiceGroup = projectSettings.GetSettingsGroup("FileViewServiceSettings");
                settingsUpdater.ImportSetting(fileBasedSettingsBundle, viewServiceGroup);

                // Writes into the bundle stored under the repository's own Guid, then saves and
                // clears the cache so later reads see the import.
                _projectRepository.SettingsBundles.ImportSettingsBundle(_projectRepository.SettingsBundleGuid, fileBasedSettingsBundle);
                _projectRepository.SettingsBundles.SaveAndClearCache();
            }
        }

    /// <summary>
    /// Paths that do not start with a double backslash count as local. Each local dictionary is
    /// recorded with the path of the entry before it, which may be local or server. After the list
    /// is cleared and the server dictionaries are added in XML order, each local dictionary is
    /// inserted after that path or appended. For example, local [A, \\s\B, C] with server [\\s\B,
    /// \\s\D] gives [\\s\B, \\s\D, A], then [\\s\B, C, \\s\D, A]. A first item with no predecessor
    /// goes to the end.
    /// </summary>
    private void UpdateAutoSuggestDictionaries(LanguageDirection toLanguageDirection, 
      Xml.LanguageDirection fromLanguageDirection)
    {
      // Keep local files in the collection
      var localDictionaries = new List<KeyValuePair<IAutoSuggestDictionary, string>>();
      for (int i = 0; i < toLanguageDirection.AutoSuggestDictionaries.Count; i++)
      {
        var autoSuggestDictionary = toLanguageDirection.AutoSuggestDictionaries[i];
        if (IsLocal(autoSuggestDictionary.FilePath))
        {
          localDictionaries.Add(new KeyValuePair<IAutoSuggestDictionary, string>(autoSuggestDictionary,
            i > 0 ? toLanguageDirection.AutoSuggestDictionaries[i - 1].FilePath : null));
        }
      }

      // Clear the collection so that we can re-insert all the
      // server settings while preserving the order of the files
      toLanguageDirection.AutoSuggestDictionaries.Clear();

      // Re-insert server dictionaries
      foreach (var dictionary in fromLanguageDirection.AutoSuggestDictionaries)
      {
        // New dictionary objects are created from the server paths; no local instance is reused
        // for a server entry.
        toLanguageDirection.AutoSuggestDictionaries.Add(
          toLanguageDirection.AutoSuggestDictionaries.CreateAutoSuggestDictionary(dictionary.FilePath));
      }

      // Re-insert local dictionaries and their preceding dictionary (if any) or at the end
      foreach (var item in localDictionaries)
      {
        // Locals are reinserted in their original order. A local whose predecessor was an earlier
        // local finds that entry already back in place.
        if (item.Value != null)
        {
          int index;
          if ((index = FindAutoSuggestDictionary(toLanguageDirection.AutoSuggestDictionaries, item.Value)) != -1)
          {
            toLanguageDirection.AutoSuggestDictionaries.Insert(index + 1, item.Key);
            continue;
          }
        }
        toLanguageDirection.AutoSuggestDictionaries.Add(item.Key);
      }
    }

        /// <summary>
        /// Changes go between BeginEdit and EndEdit, and both exits reach EndEdit. The two flags
        /// are always copied. Entries are rebuilt only when the incoming item overrides its parent.
        /// </summary>
        private void EditCascadeItem(ProjectCascadeItem fromCascadeItem, ProjectCascadeItem toCascadeItem)
        {
            toCascadeItem.BeginEdit();
            toCascadeItem.StopSearchingWhenResultsFound = fromCascadeItem.StopSearchingWhenResultsFound;
            toCascadeItem.OverrideParent = fromCascadeItem.OverrideParent;

            // No overriding, no need to update cascade entries
            if (!fromCascadeItem.OverrideParent)
            {
                toCascadeItem.EndEdit();
                return;
            }

            UpdateFileBasedTranslationProviderCascadeItems(fromCascadeItem, toCascadeItem);
            toCascadeItem.EndEdit();
        }

        private void AddOrUpdateLanguageDirections(Project project, IEnumerable<Xml.LanguageDirection> languageDirections,
            SettingsBundlesList settingsBundlesList)
        {
            foreach (Xml.LanguageDirection languageDirection in languageDirections)
            {
                AddOrUpdateLanguageDirection(project, languageDirection, settingsBundlesList);
            }
        }

        /// <summary>
        /// A project file already known by Guid is updated language file by language file. A new
        /// language file is added under the existing project file Guid. An unknown project file
        /// first removes any local file with the same normalized path, name and source language. It
        /// then adds the whole XML file and applies each language file's bundle. A bundle Guid of
        /// Guid.Empty gives a null bundle.
        /// </summary>
        private void ImportXmlProjectFile(Project project, Xml.ProjectFile xmlProjectFile, SettingsBundlesList settingsBundlesList)
        {
            Xml.ProjectFile projectFile = _projectRepository.GetXmlProjectFile(xmlProjectFile.Guid);
            if (projectFile != null)
            {
                foreach (Xml.LanguageFile xmlLanguageFile in xmlProjectFile.LanguageFiles)
                {
                    ISettingsBundle fileSettingsBundle = (xmlLanguageFile.SettingsBundleGuid != Guid.Empty) ?
                        settingsBundlesList.GetSettingsBundle(xmlLanguageFile.SettingsBundleGuid) : null;

                    Xml.LanguageFile xmlLf = projectFile.LanguageFiles.
                        FirstOrDefault(lf => lf.Guid == xmlLanguageFile.Guid);
                    if (xmlLf != null)
                    {
                        LanguageFile languageFileProjectApi = _projectRepository.GetProjectFile(project, xmlLf.Guid) as LanguageFile;

                        // For published projects, an incoming statistics block with no Locked
                        // value inherits the locally stored one, so syncing does not clear it.
                        if (project.IsPublished &&
                            xmlLanguageFile.AnalysisStatistics != null &&
                            xmlLanguageFile.AnalysisStatistics.Locked == null)
                        {
                            xmlLanguageFile.AnalysisStatistics.Locked = xmlLf.AnalysisStatistics?.Locked;
                        }

                        // If the repository lookup does not yield a LanguageFile, the cast gives
                        // null and the update is skipped for that file.
                        languageFileProjectApi?.ApplySynchronizationData(xmlLanguageFile, fileSettingsBundle);
                    }
                    else
                    {
                        LanguageFile languageFileProjectApi = _projectRepository.AddProjectFile(project,
                            projectFile.Guid, xmlLanguageFile);
                        languageFileProjectApi.ApplySynchronizationData(fileSettingsBundle);
                    }
                }
            }
            else
            {
                string path = _projectRepository.PathUtil.NormalizeFolder(xmlProjectFile.Path);
                LanguageFile oldFile = _projectRepository.GetProjectFile(project, path, xmlProjectFile.Name,
                    new Language(_projectRepository.SourceLanguage)) as LanguageFile;
                // The old file must leave the project before the XML version is added, otherwise
                // both would sit under the same path and name.
                oldFile?.RemoveFromProject(false);

                _projectRepository.AddProjectFile(xmlProjectFile);
                foreach (Xml.LanguageFile xmlLanguageFile in xmlProjectFile.LanguageFiles)
                {
                    ISettingsBundle fileSettingsBundle = (xmlLanguageFile.SettingsBundleGuid != Guid.Empty) ?
                        settingsBundlesList.GetSettingsBundle(xmlLanguageFile.SettingsBundleGuid) : null;
                    LanguageFile languageFileProjectApi = _projectRepository.GetProjectFile(project, xmlLanguageFile.Guid) as LanguageFile;
                    languageFileProjectApi?.ApplySynchronizationData(fileSettingsBundle);
                }
            }
        }
    #endregion

    #region UPDATE LANGUAGE INDEXES

    /// <summary>
    /// Explicit mappings from the server win and are copied as given. Otherwise the index list is
    /// rebuilt from the first pair's source language followed by every target language, and then
    /// guessed. For example, en-US to de-DE and en-US to fr-FR give en-US, de-DE and fr-FR. Sources
    /// of later pairs are ignored, and a repeated target is added twice.
    /// </summary>
    private void UpdateLanguageIndexes(Xml.TermbaseConfiguration updatedConfig, IProjectTermbaseConfiguration localConfig, List<Xml.LanguageDirection> projectLangPairs, IProjectTermbaseConfigurationFactory factory)
    {
      if (updatedConfig.LanguageIndexMappings.Any())
      {
        CopyLanguageIndexes(updatedConfig, localConfig, factory);
        return;
      }
      localConfig.LanguageIndexes.Clear();

      // With no mappings and no language pairs, the index list stays empty after the clear.
      if (projectLangPairs == null || !projectLangPairs.Any()) return;

      // Add source language
      localConfig.LanguageIndexes.Add(CreateProjectLanguageIndex(projectLangPairs[0].SourceLanguageCode));

      // Add target languages
      foreach (var langPair in projectLangPairs)
      {
        localConfig.LanguageIndexes.Add(CreateProjectLanguageIndex(langPair.TargetLanguageCode));
      }
      localConfig.GuessLanguageIndexes();
    }

    /// <summary>
    /// The CultureInfo constructor throws for an unknown culture name. The index is created with no
    /// termbase index assigned.
    /// </summary>
    private ProjectTermbaseLanguageIndex CreateProjectLanguageIndex(string projectLanguage)
    {
      return new ProjectTermbaseLanguageIndex(
        new Language(new System.Globalization.CultureInfo(projectLanguage)), null);
    }

    #endregion

    #region CopyRecognitionOptions

    /// <summary>
    /// Does nothing when the XML has no recognition options. Minimum match value and search depth
    /// are always copied. Search order and the no-translation flag are copied only when their
    /// Specified flags are set.
    /// </summary>
    private void CopyRecognitionOptions(Xml.TermbaseConfiguration updatedConfig, IProjectTermbaseConfiguration localConfig)
    {
      if (updatedConfig.RecognitionOptions == null) return;

      localConfig.RecognitionOptions.MinimumMatchValue = updatedConfig.RecognitionOptions.MinimumMatchValue;
      localConfig.RecognitionOptions.SearchDepth = updatedConfig.RecognitionOptions.SearchDepth;

      if (updatedConfig.RecognitionOptions.SearchOrderSpecified)
      {
        // Maps by integer value, so both search-order enums must keep the same numbering.
        var tempEnumVar = ((int)updatedConfig.RecognitionOptions.SearchOrder);
        localConfig.RecognitionOptions.SearchOrder =
          ((Garletor.ProjectApi.TermbaseApi.TermbaseSearchOrder)tempEnumVar);
      }
      if (updatedConfig.RecognitionOptions.ShowWithNoAvailableTranslationSpecified)
      {
        localConfig.RecognitionOptions.ShowWithNoAvailableTranslation =
          updatedConfig.RecognitionOptions.ShowWithNoAvailableTranslation;
      }
    }

    #endregion

    #region CopyLanguageIndexes

    /// <summary>
    /// Rebuilds the index list in mapping order, building each index and language-index pair
    /// through the factory.
    /// </summary>
    private void CopyLanguageIndexes(Xml.TermbaseConfiguration updatedConfig, IProjectTermbaseConfiguration localConfig, IProjectTermbaseConfigurationFactory factory)
    {
      localConfig.LanguageIndexes.Clear();

      foreach (var languageIndexMapping in updatedConfig.LanguageIndexMappings)
      {
        var language = new Language(languageIndexMapping.Language);
        var index = factory.CreateTermbaseIndex(languageIndexMapping.Index);
        localConfig.LanguageIndexes.Add(factory.CreateTermbaseLanguageIndex(language, index));
      }
    }
    #endregion

    #region CopyTermbases

    /// <summary>
    /// Records the enabled flag of each server termbase by name, with the last one winning on
    /// duplicate names. Records each non-server termbase with the name of the termbase before it.
    /// After clearing, the server termbases are added from the XML and the local ones are
    /// reinserted after their predecessor, using the same scheme as the dictionary merge.
    /// </summary>
    private void CopyTermbases(Xml.TermbaseConfiguration updatedConfig, IProjectTermbaseConfiguration localConfig, IProjectTermbaseConfigurationFactory factory)
    {
      var localServerTermbases = new Dictionary<string, bool>();

      var localTermbases = new List<KeyValuePair<IProjectTermbase, string>>();
      for (int i = 0; i < localConfig.Termbases.Count; i++)
      {
        var localTermbase = localConfig.Termbases[i];
        if (!localTermbase.IsServerTermbase())
        {
          localTermbases.Add(new KeyValuePair<IProjectTermbase, string>(
                               localTermbase, i > 0 ? localConfig.Termbases[i - 1].Name : null));
        }
        else
        {
          localServerTermbases[localTermbase.Name] = localTermbase.Enabled;
        }
      }

      localConfig.Termbases.Clear();

      AddServerTermbases(updatedConfig, localConfig, factory, localServerTermbases);

      AddFileBasedTermbases(localConfig, localTermbases);
    }

    #endregion

    #region FIND AUTOSUGGEST DICTIONARY

    /// <summary>
    /// Returns the first entry whose path matches with ordinal, case-sensitive comparison, or -1
    /// when none does.
    /// </summary>
    private int FindAutoSuggestDictionary(IAutoSuggestDictionaries items, string filePath)
    {
      for (int i = 0; i < items.Count; i++)
      {
        if (items[i].FilePath.Equals(filePath))
        {
          return i;
        }
      }
      return -1;
    }

    #endregion

    #region IS LOCAL

    /// <summary>
    /// For example, a path starting with \\server\share is not local, while a drive-letter path is.
    /// </summary>
    private bool IsLocal(string autoSuggestDictionaryPath)
    {
      return !autoSuggestDictionaryPath.StartsWith(@"\\");
    }

    #endregion
    
    #region UpdateFileBasedTranslationProviderCascadeItems

    /// <summary>
    /// Captures the local file-based TMs with the URI of the entry before each one, and the enabled
    /// flags of all other providers. It then clears the entries, adds copies of the incoming
    /// entries with those flags restored, and reinserts the file TMs.
    /// </summary>
    private void UpdateFileBasedTranslationProviderCascadeItems(ProjectCascadeItem fromCascadeItem, ProjectCascadeItem toCascadeItem)
        {
            List<KeyValuePair<ProjectCascadeEntryItem, Uri>> fileBasedTMs = new List<KeyValuePair<ProjectCascadeEntryItem, Uri>>();
            Dictionary<Uri, bool> enabledStates = new Dictionary<Uri, bool>();
            FindFileBasedTMs(toCascadeItem, fileBasedTMs, enabledStates);

            toCascadeItem.CascadeEntryItems.Clear();

            UpdateEnabledState(fromCascadeItem, toCascadeItem, enabledStates);

            ReInsertFileBasedTMs(toCascadeItem, fileBasedTMs);
        }

        /// <summary>
        /// Flags are keyed by provider URI, covering the main item and each project provider item,
        /// so a URI that appears twice keeps the last flag seen.
        /// </summary>
        private void FindFileBasedTMs(ProjectCascadeItem toCascadeItem, List<KeyValuePair<ProjectCascadeEntryItem, Uri>> fileBasedTMs, Dictionary<Uri, bool> enabledStates)
        {
            for (int i = 0; i < toCascadeItem.CascadeEntryItems.Count; i++)
            {
                ProjectCascadeEntryItem cascadeEntryItem = toCascadeItem.CascadeEntryItems[i];
                if (IsFileBasedProvider(cascadeEntryItem.MainTranslationProviderItem))
                {
                    fileBasedTMs.Add(new KeyValuePair<ProjectCascadeEntryItem, Uri>(cascadeEntryItem,
                                                                                    i > 0 ? toCascadeItem.CascadeEntryItems[i - 1].MainTranslationProviderItem.Uri : null));
                }
                else
                {
                    //this only adds the parent ones this means that when overriding with a parent cascade the others are gone
                    enabledStates[cascadeEntryItem.MainTranslationProviderItem.Uri] = cascadeEntryItem.MainTranslationProviderItem.Enabled;

                    foreach (var projectProvider in cascadeEntryItem.ProjectTranslationProviderItems.OfType<TranslationProviderItem>())
                    {
                        enabledStates[projectProvider.Uri] = projectProvider.Enabled;
                    }
                }
            }
        }

        /// <summary>
        /// A null provider item is treated as not file-based. Providers whose URI uses the anytm
        /// file scheme also count as file-based.
        /// </summary>
        private bool IsFileBasedProvider(ITranslationProviderItem providerItem)
        {
            // we need to manage the AnyTMFile provider which is not based on a FileBased provider but a MidProvider.
            return providerItem != null && (providerItem.IsFileBasedTranslationMemory() || IsAnyTmFileBasedProvider(providerItem.Uri));
        }

        private bool IsAnyTmFileBasedProvider(Uri uri)
        {
            return uri.Scheme.Equals("anytm.sdltm.file", StringComparison.OrdinalIgnoreCase);
        }

        /// <summary>
        /// Copies of the incoming entries are added, not the instances held by fromCascadeItem.
        /// </summary>
        private void UpdateEnabledState(ProjectCascadeItem fromCascadeItem, ProjectCascadeItem toCascadeItem, Dictionary<Uri, bool> enabledStates)
        {
            foreach (ProjectCascadeEntryItem cascadeEntryItem in fromCascadeItem.CascadeEntryItems.Select(item => item.Copy()))
            {
                UpdateEnabledState(cascadeEntryItem.MainTranslationProviderItem, enabledStates);
                foreach (var projectEntryItem in cascadeEntryItem.ProjectTranslationProviderItems.OfType<TranslationProviderItem>())
                {
                    UpdateEnabledState(projectEntryItem, enabledStates);
                }
                toCascadeItem.CascadeEntryItems.Add(cascadeEntryItem);
            }
        }

        /// <summary>
        /// A URI seen locally keeps its stored flag, and an unseen URI is enabled. For example, a
        /// stored false stays false, and a new provider becomes true.
        /// </summary>
        private void UpdateEnabledState(ITranslationProviderItem translationProviderItem, Dictionary<Uri, bool> enabledStates)
        {
            bool enabled;
            translationProviderItem.Enabled = !enabledStates.TryGetValue(translationProviderItem.Uri, out enabled) || enabled;
        }

        /// <summary>
        /// A file TM whose predecessor URI is null or no longer present is appended at the end.
        /// </summary>
        private void ReInsertFileBasedTMs(ProjectCascadeItem toCascadeItem, List<KeyValuePair<ProjectCascadeEntryItem, Uri>> fileBasedTMs)
        {
            foreach (KeyValuePair<ProjectCascadeEntryItem, Uri> kvp in fileBasedTMs)
            {
                if (kvp.Value != null)
                {
                    int index;
                    if ((index = FindCascadeEntryItem(toCascadeItem.CascadeEntryItems, kvp.Value)) != -1)
                    {
                        toCascadeItem.CascadeEntryItems.Insert(index + 1, kvp.Key);
                        continue;
                    }
                }

                toCascadeItem.CascadeEntryItems.Add(kvp.Key);
            }
        }

        /// <summary>
        /// Matches on Uri.Equals of the main provider item and returns the first index found, or
        /// -1.
        /// </summary>
        private int FindCascadeEntryItem(IList<ProjectCascadeEntryItem> items, Uri uri)
        {
            for (int i = 0; i < items.Count; i++)
            {
                if (items[i].MainTranslationProviderItem.Uri.Equals(uri))
                {
                    return i;
                }
            }
            return -1;
        }
    #endregion

    #region AddServerTermbases

    /// <summary>
    /// Runs each server termbase's settings XML through TermbaseSettings to rebuild it. A filter is
    /// created only when the XML has one. The enabled flag is restored by exact, case-sensitive
    /// name, and new names are enabled.
    /// </summary>
    private void AddServerTermbases(Xml.TermbaseConfiguration updatedConfig, 
      IProjectTermbaseConfiguration localConfig, 
      IProjectTermbaseConfigurationFactory factory, Dictionary<string, bool> enabledStates)
    {
      foreach (var serverTermbase in updatedConfig.Termbases)
      {
        var settings = Garletor.MultiTerm.Core.Settings.TermbaseSettings.FromXml(serverTermbase.SettingsXml);
        var settingsXml = settings.ToXml();

        var filter = serverTermbase.Filter != null
          ? factory.CreateTermbaseFilter(serverTermbase.Filter.Id, serverTermbase.Filter.Name)
          : null;
       

            bool enableState;
            
            // if state previously set use that, otherwise default to true
            if (!enabledStates.TryGetValue(serverTermbase.Name, out enableState))
            {
              enableState = true;
            }
            

        localConfig.Termbases.Add(new ProjectTermbase(serverTermbase.Name, settingsXml, filter, enableState));
      }
    }
    #endregion

    #region AddFileBasedTermbases

    /// <summary>
    /// Termbases are reinserted in their original order, so a local termbase that follows another
    /// local one finds its predecessor already back in the list.
    /// </summary>
    private void AddFileBasedTermbases(IProjectTermbaseConfiguration localConfig, 
      List<KeyValuePair<IProjectTermbase, string>> localTermbases)
    {
      foreach (var localTermbase in localTermbases)
      {
        // Re-insert local termbases and their preceding termbase (if any) or at the end
        if (localTermbase.Value != null)
        {
          int index;
          if ((index = FindTermbase(localConfig.Termbases, localTermbase.Value)) != -1)
          {
            localConfig.Termbases.Insert(index + 1, localTermbase.Key);
            continue;
          }
        }
        localConfig.Termbases.Add(localTermbase.Key);
      }
    }
    #endregion

    #region FIND TERMBASE

    /// <summary>
    /// Returns the first termbase whose name matches with ordinal, case-sensitive comparison, or -1
    /// when none does.
    /// </summary>
    private int FindTermbase(IList<IProjectTermbase> items, string name)
    {
      for (int i = 0; i < items.Count; i++)
      {
        if (items[i].Name.Equals(name))
        {
          return i;
        }
      }
      return -1;
    }
    #endregion
  }
}
