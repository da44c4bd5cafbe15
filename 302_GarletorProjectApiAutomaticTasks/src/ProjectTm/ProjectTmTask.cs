/*
 * Creates or reuses a project translation memory beside each enabled main translation memory in a
 * project's cascade, and adds a per-file content processor to each file's converter.
 * InitializeTask groups the non-source translatable files by lowercased language code and builds
 * one ProjectTmDataCollector per group. Each collector gets
 * CheckIfProjectTmExistAndCreateItIfNecessary and CheckCancel as callbacks. ConfigureConverter
 * finds the file's processor through the file index kept in the converter's shared objects and
 * adds it as a bilingual processor. The project TM is file-based or server-based depending on
 * ProjectTranslationMemoryTaskSettings. Adding a server memory or a language direction sets a flag
 * that TaskComplete reads to update the published project's server settings.
 */
using Microsoft.Extensions.Logging;
using Garletor.Core.Globalization;
using Garletor.Desktop.Platform.ServerConnectionPlugin;
using Garletor.Desktop.Platform.ServerConnectionPlugin.Client.IdentityModel;
using Garletor.Desktop.Platform.ServerConnectionPlugin.TMServer;
using Garletor.FileTypeSupport.Framework;
using Garletor.FileTypeSupport.Framework.BilingualApi;
using Garletor.FileTypeSupport.Framework.Core.Utilities.BilingualApi;
using Garletor.FileTypeSupport.Framework.IntegrationApi;
using Garletor.LanguagePlatform.Core;
using Garletor.LanguagePlatform.Core.Tokenization;
using Garletor.LanguagePlatform.TranslationMemory;
using Garletor.LanguagePlatform.TranslationMemoryApi;
using Garletor.Platform.Interfaces.Services;
using Garletor.ProjectApi;
using Garletor.ProjectApi.Implementation.Interfaces;
using Garletor.ProjectApi.Settings;
using Garletor.ProjectApi.TaskImplementation;
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;

namespace Garletor.ProjectApi.AutomaticTasks.ProjectTm
{
	// The memories here are the translation memory API's: the project API's ITranslationMemory, of the enclosing
	// namespace, would be found first.
	using ITranslationMemory = Garletor.LanguagePlatform.TranslationMemoryApi.ITranslationMemory;

	/// <summary>
	/// Task implementation that also acts as a clearable data collector: its per-language
	/// collectors live across the InitializeTask, ConfigureConverter and TaskComplete calls until
	/// ClearDataCollectors empties them.
	/// </summary>
	internal class ProjectTmTask : AbstractTmContentProcessorTaskImplementation, IClearableDataCollector
	{
		/// <summary>
		/// Key under which the converter's shared objects hold an int file index.
		/// GetProjectTmContentProcessor looks that index up in a collector's ContentProcessors.
		/// </summary>
		private const string FileIndexId = "FileIndexId";

		private readonly IServerConnectionService _serverConnectionService;

        private readonly IIdentityInfoCache _identityInfoCache;

	    private readonly ITranslationProviderCredentialStore _translationProviderCredentialStore;

        /// <summary>
        /// One collector per file category, keyed by the lowercased ISO abbreviation from
        /// GetExecutingTaskFileCategory. Both grouping and lookup use that method, so their keys
        /// match.
        /// </summary>
        private readonly Dictionary<string, ProjectTmDataCollector> _dataCollectors = new Dictionary<string, ProjectTmDataCollector>();

	    /// <summary>
	    /// Set when a new server-based project memory is saved or a language direction is added to
	    /// an existing one. TaskComplete reads it to decide whether the server project settings
	    /// need updating.
	    /// </summary>
	    private bool _hasAddedNewServerbasedProjectTMs;

		/// <summary>
		/// A task with a single file runs on one thread; two or more files allow several threads.
		/// </summary>
		public override bool ShouldRunOnMultipleThreads => Task.Files.Length > 1;

		public ProjectTmTask(
			IMetadataRepository metadataRepository,
			IServerConnectionService serverConnectionService,
			IIdentityInfoCache identityInfoCache,
			ITranslationProviderCredentialStore translationProviderCredentialStore,
			ILoggerFactory loggerFactory) : base(metadataRepository, loggerFactory)
		{
			_serverConnectionService = serverConnectionService;
			_identityInfoCache = identityInfoCache;
			_translationProviderCredentialStore = translationProviderCredentialStore;
		}

		public override void InitializeTask(IExecutingAutomaticTask task)
		{
			base.InitializeTask(task);
			// The collectors are built from Task.Files once, after the base initialization has
			// run. Calling this again without ClearDataCollectors would reach Dictionary.Add with
			// keys already present, which throws.
			CreateProjectTmDataCollectors();
		}

		public override void TaskComplete()
		{
			// Flattens the content processors of every collector, drops null entries and refreshes
			// each one's cached translation unit count. The anonymous pairing with its collector
			// is only carried through the query; just the processor is used.
			foreach (ProjectTmContentProcessor projectTmContentProcessor in from a in _dataCollectors.Values.SelectMany((ProjectTmDataCollector data) => data.ContentProcessors.Values, (ProjectTmDataCollector data, ProjectTmContentProcessor processor) => new
			{
				data,
				processor
			})
			where a.processor != null
			select a.processor)
			{
				projectTmContentProcessor.UpdateCachedTranslationUnitCounts();
			}
			// The server project settings operation runs only for a published project and only if
			// this run added a server memory or language direction. An unpublished project, or a
			// run that reused everything, skips it.
			if (CurrentProject.IsPublished && _hasAddedNewServerbasedProjectTMs)
			{
				CurrentProject.ExecuteOperation("UpdateServerProjectSettingsOperation", null);
			}
			// Base completion runs after the counts are refreshed and the server settings are
			// updated.
			base.TaskComplete();
		}

		public override void ConfigureConverter(IExecutingTaskFile executingTaskFile, IMultiFileConverter multiFileConverter)
		{
			base.ConfigureConverter(executingTaskFile, multiFileConverter);
			// Base configuration comes first. The project TM processor is then added to the same
			// converter.
			ConfigureProjectTmContentProcessor(executingTaskFile, multiFileConverter);
		}

		public override FileContentProcessingResult FileComplete(IExecutingTaskFile executingTaskFile, IMultiFileConverter multiFileConverter)
		{
			// Every file reports a result built with false, and the base FileComplete is not
			// called.
			return new FileContentProcessingResult(false);
		}

		protected override string GetExecutingTaskFileCategory(IExecutingTaskFile executingTaskFile)
		{
			// For example, a file whose language abbreviation is "de-DE" falls in category
			// "de-de". Files that differ only in letter case share one collector.
			return executingTaskFile.TranslatableFile.Language.IsoAbbreviation.ToLowerInvariant();
		}

		private void CreateProjectTmDataCollectors()
		{
			// Each language group becomes its own collector. The collector receives the creation
			// check and the cancellation check as delegates, so it can use them without a
			// reference to this task.
			foreach (KeyValuePair<string, List<Pair<int, IExecutingTaskFile>>> fileGroup in GetFilesGroupByLanguage())
			{
				_dataCollectors.Add(fileGroup.Key, new ProjectTmDataCollector(fileGroup.Value, CheckIfProjectTmExistAndCreateItIfNecessary, CheckCancel));
			}
		}

		private Dictionary<string, List<Pair<int, IExecutingTaskFile>>> GetFilesGroupByLanguage()
		{
			Dictionary<string, List<Pair<int, IExecutingTaskFile>>> dictionary = new Dictionary<string, List<Pair<int, IExecutingTaskFile>>>();
			// The loop index is kept with each file. For Files = [source, de, fr, de], the result
			// is "de…" → [(1, file), (3, file)] and "fr…" → [(2, file)]. Source files and files
			// without a translatable file are left out.
			for (int i = 0; i < Task.Files.Length; i++)
			{
				IExecutingTaskFile executingTaskFile = Task.Files[i];
				if (executingTaskFile.TranslatableFile != null && !executingTaskFile.TranslatableFile.IsSource)
				{
					string executingTaskFileCategory = GetExecutingTaskFileCategory(executingTaskFile);
					if (!dictionary.ContainsKey(executingTaskFileCategory))
					{
						dictionary.Add(executingTaskFileCategory, new List<Pair<int, IExecutingTaskFile>>());
					}
					dictionary[executingTaskFileCategory].Add(new Pair<int, IExecutingTaskFile>(i, executingTaskFile));
				}
			}
			return dictionary;
		}

		private void ConfigureProjectTmContentProcessor(IExecutingTaskFile executingTaskFile, IMultiFileConverter multiFileConverter)
		{
			ProjectTmContentProcessor projectTmContentProcessor = GetProjectTmContentProcessor(executingTaskFile, multiFileConverter);
			if (projectTmContentProcessor != null)
			{
				TranslationMemorySettings settingsGroup = executingTaskFile.TranslatableFile.Settings.GetSettingsGroup<TranslationMemorySettings>();
				// The processor's minimum match value can only go down, never up. For example, a
				// processor at 80 and a file setting of 70 give 70, while a setting of 90 leaves
				// 80.
				if (projectTmContentProcessor.TranslationMemoryLookupContentProcessor.MinimumMatchValue > (int)settingsGroup.TranslationMinimumMatchValue)
				{
					projectTmContentProcessor.TranslationMemoryLookupContentProcessor.MinimumMatchValue = (int)settingsGroup.TranslationMinimumMatchValue;
				}
			}
			multiFileConverter.AddBilingualProcessor(new BilingualContentHandlerAdapter(projectTmContentProcessor));
		}

		private ProjectTmContentProcessor GetProjectTmContentProcessor(IExecutingTaskFile executingTaskFile, IMultiFileConverter multiFileConverter)
		{
			int fileIndex = GetFileIndex(multiFileConverter);
			string executingTaskFileCategory = GetExecutingTaskFileCategory(executingTaskFile);
			// With no collectors, for example when every file was a source file or the collectors
			// were cleared, no processor is returned.
			if (_dataCollectors.Count > 0)
			{
				ProjectTmDataCollector projectTmDataCollector = _dataCollectors[executingTaskFileCategory];
				// Only a file index that the collector holds gets a processor. Before it is
				// returned, the processor is bound to the file's language direction and to the
				// converter's TM lookup processor.
				if (projectTmDataCollector.ContentProcessors.ContainsKey(fileIndex))
				{
					ProjectTmContentProcessor projectTmContentProcessor = projectTmDataCollector.ContentProcessors[fileIndex];
					projectTmContentProcessor.InitializeProcessor(executingTaskFile.TranslatableFile.LanguageDirection, GetTmLookupContentProcessor(multiFileConverter));
					return projectTmContentProcessor;
				}
			}
			return null;
		}

		private static int GetFileIndex(IMultiFileConverter multiFileConverter)
		{
			return multiFileConverter.SharedObjects.GetSharedObject<int>(FileIndexId);
		}

		/// <summary>
		/// Returns true when at least one enabled main provider with normal search is a translation
		/// memory that supports the source-target pair. For each such entry it makes sure a project
		/// memory exists. In server mode it creates or opens a server memory, and adds the item
		/// only when the entry has no project items at all. In file mode it adds a file memory only
		/// when no project item already has that file's URI.
		/// </summary>
		private bool CheckIfProjectTmExistAndCreateItIfNecessary(ILanguageDirection languageDirection)
		{
			bool result = false;
			// A language direction that overrides its parent uses its own cascade; otherwise the
			// project configuration's cascade applies.
			ProjectCascadeItem projectCascadeItem = languageDirection.CascadeItem.OverrideParent ? languageDirection.CascadeItem : languageDirection.Configuration.CascadeItem;
			foreach (ProjectCascadeEntryItem projectCascadeEntryItem in projectCascadeItem.CascadeEntryItems)
			{
				// Cancellation is checked before each entry, because creating a memory can be
				// slow.
				CheckCancel();
				// Entries with normal search turned off get no project memory, and they do not
				// make the result true.
				if (!projectCascadeEntryItem.PerformNormalSearch)
				{
					continue;
				}
				ITranslationProviderItem mainTranslationProviderItem = projectCascadeEntryItem.MainTranslationProviderItem;
				if (mainTranslationProviderItem != null && mainTranslationProviderItem.Enabled)
				{
					// Providers that are not translation memories fail the "as" cast and are
					// skipped.
					ITranslationMemory translationMemory = languageDirection.Configuration.TranslationProviderCache.GetTranslationProvider(mainTranslationProviderItem.Uri, mainTranslationProviderItem.State, _translationProviderCredentialStore, false) as ITranslationMemory;
					if (translationMemory != null)
					{
						LanguagePair languagePair = new LanguagePair(languageDirection.SourceLanguage.CultureInfo, languageDirection.TargetLanguage.CultureInfo);
						if (translationMemory.SupportsLanguageDirection(languagePair))
						{
							// The result is true once a supporting memory is found, even if a
							// project memory already existed and nothing new is added.
							result = true;
							ITranslationMemoryLanguageDirection mainTmLanguageDirection = translationMemory.GetLanguageDirection(languagePair);
							ProjectTranslationMemoryTaskSettings settingsGroup = languageDirection.Settings.GetSettingsGroup<ProjectTranslationMemoryTaskSettings>();
							if (settingsGroup.CreateServerBasedProjectTranslationMemories)
							{
								// The server memory is created or opened before the existing-item
								// check. So the server connection and lookup happen even when the
								// entry already has project items.
								ITranslationMemoryLanguageDirection translationMemoryLanguageDirection = CreateServerBasedProjectTranslationMemory(mainTmLanguageDirection, languageDirection, settingsGroup);
								if (!HasServerBasedProjectTranslationProviderItem(projectCascadeEntryItem.ProjectTranslationProviderItems))
								{
									if (translationMemoryLanguageDirection != null)
									{
										AddProjectTranslationMemory(projectCascadeEntryItem, translationMemoryLanguageDirection);
									}
								}
							}
							else if (!HasFileBasedProjectTranslationProviderItem(projectCascadeEntryItem.ProjectTranslationProviderItems, mainTmLanguageDirection, languageDirection))
							{
								// The file memory is created only when no matching URI exists, so
								// a rerun does not add a second item for the same path.
								ITranslationMemoryLanguageDirection projectTranslationMemoryLanguageDirection = CreateFileBasedProjectTranslationMemory(mainTmLanguageDirection, languageDirection);
								if (projectTranslationMemoryLanguageDirection != null)
								{
									AddProjectTranslationMemory(projectCascadeEntryItem, projectTranslationMemoryLanguageDirection);
								}
							}
						}
					}
				}
			}
			return result;
		}

		private void AddProjectTranslationMemory(ProjectCascadeEntryItem cascadeEntryItem, ITranslationMemoryLanguageDirection projectTranslationMemoryLanguageDirection)
		{
			// The new cascade item records the provider's URI and its serialized state. That is
			// enough for the item to rebuild the provider from the cache later.
			Uri uri = projectTranslationMemoryLanguageDirection.TranslationProvider.Uri;
			string state = projectTranslationMemoryLanguageDirection.TranslationProvider.SerializeState();
			TranslationProviderItem item = new TranslationProviderItem(uri, state, true);
			cascadeEntryItem.ProjectTranslationProviderItems.Add(item);
		}

		/// <summary>
		/// For each language pair of the new memory, clones the template's source and target
		/// resource bundles. A culture with no bundle in the template is skipped. A memory with one
		/// pair therefore gains at most two bundles.
		/// </summary>
		private void CopyTmLanguageResources(ITranslationMemory templateTm, ITranslationMemory tm)
		{
			foreach (LanguagePair supportedLanguageDirection in tm.SupportedLanguageDirections)
			{
				CheckCancel();
				ITranslationMemoryLanguageDirection languageDirection = tm.GetLanguageDirection(supportedLanguageDirection);
				LanguageResourceBundle sourceResourceBundle = templateTm.LanguageResourceBundles[languageDirection.SourceLanguage];
				if (sourceResourceBundle != null)
				{
					tm.LanguageResourceBundles.Add(sourceResourceBundle.Clone());
				}
				CheckCancel();
				LanguageResourceBundle targetResourceBundle = templateTm.LanguageResourceBundles[languageDirection.TargetLanguage];
				if (targetResourceBundle != null)
				{
					tm.LanguageResourceBundles.Add(targetResourceBundle.Clone());
				}
			}
		}

		/// <summary>
		/// Copies only one culture's bundle. It is used where only the source language's resources
		/// are carried over.
		/// </summary>
		private void CopyTmLanguageResources(ITranslationMemory mainTm, ITranslationMemory projectTm, CultureInfo language)
		{
			CheckCancel();
			LanguageResourceBundle languageResourceBundle = mainTm.LanguageResourceBundles[language];
			if (languageResourceBundle != null)
			{
				projectTm.LanguageResourceBundles.Add(languageResourceBundle.Clone());
			}
		}

		/// <summary>
		/// Clones every field definition from the template, so the project memory accepts the same
		/// fields.
		/// </summary>
		private void CopyTmFieldDefinitions(ITranslationMemory templateTm, ITranslationMemory tm)
		{
			CheckCancel();
			foreach (FieldDefinition fieldDefinition in templateTm.FieldDefinitions)
			{
				tm.FieldDefinitions.Add(fieldDefinition.Clone());
			}
		}

		/// <summary>
		/// Matches by URI only. The path is derived from the language direction and the main
		/// memory, so the same pair always maps to the same file.
		/// </summary>
		private bool HasFileBasedProjectTranslationProviderItem(IList<ITranslationProviderItem> projectTranslationProviderItems, ITranslationMemoryLanguageDirection mainTranslationMemoryLanguageDirection, ILanguageDirection languageDirection)
		{
			string fileBasedProjectTmPath = ProjectTranslationMemoryUtil.GetFileBasedProjectTmPath(languageDirection, mainTranslationMemoryLanguageDirection);
			Uri projectTranslationProviderUri = FileBasedTranslationMemory.GetFileBasedTranslationMemoryUri(fileBasedProjectTmPath);
			return projectTranslationProviderItems.Any((ITranslationProviderItem projectTranslationProviderItem) => object.Equals(projectTranslationProviderItem.Uri, projectTranslationProviderUri));
		}

		/// <summary>
		/// Builds a file memory at the derived path with a single source-target pair. It starts
		/// with default word-count and context settings. The defaults are replaced by the
		/// template's values when the template exposes them. It then copies language resources and
		/// field definitions, saves, and returns the memory's only language direction.
		/// </summary>
		private ITranslationMemoryLanguageDirection CreateFileBasedProjectTranslationMemory(ITranslationMemoryLanguageDirection templateTm, ILanguageDirection languageDirection)
		{
			FileBasedTranslationMemory fileBasedTranslationMemory;
			try
			{
				string fileBasedProjectTmPath = ProjectTranslationMemoryUtil.GetFileBasedProjectTmPath(languageDirection, templateTm);
				WordCountFlags wordCountFlags = WordCountFlags.BreakOnApostrophe;
				TextContextMatchType textContextMatchType = TextContextMatchType.PrecedingSourceAndTarget;
				bool usesIdContextMatching = false;
				// Legacy hashes default to true. Only an advanced-context template can turn them
				// off.
				bool usesLegacyHashes = true;
				if (templateTm.TranslationProvider is Garletor.LanguagePlatform.TranslationMemoryApi.ITranslationMemory translationMemory)
				{
					wordCountFlags = translationMemory.WordCountFlags;
				}
				if (templateTm.TranslationProvider is IAdvancedContextTranslationMemory advancedContextTranslationMemory)
				{
					textContextMatchType = advancedContextTranslationMemory.TextContextMatchType;
					usesIdContextMatching = advancedContextTranslationMemory.UsesIdContextMatching;
					usesLegacyHashes = advancedContextTranslationMemory.UsesLegacyHashes;
				}
				fileBasedTranslationMemory = new FileBasedTranslationMemory(fileBasedProjectTmPath, Path.GetFileNameWithoutExtension(fileBasedProjectTmPath), languageDirection.SourceLanguage.CultureInfo, languageDirection.TargetLanguage.CultureInfo, templateTm.TranslationProvider.FuzzyIndexes, templateTm.TranslationProvider.Recognizers, TokenizerFlags.BreakOnHyphen | TokenizerFlags.BreakOnDash | TokenizerFlags.BreakOnApostrophe, wordCountFlags, true, textContextMatchType, usesIdContextMatching, usesLegacyHashes);
			}
			catch (Exception innerException)
			{
				// Any construction failure is wrapped in an AutomaticTaskException with a
				// localized message, and the original exception is kept as the inner exception.
				throw new AutomaticTaskException(StringResources.CreateFileBasedTmFailed, innerException);
			}
			if (fileBasedTranslationMemory == null)
			{
				throw new AutomaticTaskException(StringResources.CreateFileBasedTmFailed);
			}
			// Resources and fields are copied before the first save, so the saved file already
			// holds them.
			CopyTmLanguageResources(templateTm.TranslationProvider, fileBasedTranslationMemory);
			CopyTmFieldDefinitions(templateTm.TranslationProvider, fileBasedTranslationMemory);
			CheckCancel();
			fileBasedTranslationMemory.Save();
			CheckCancel();
			// The memory was built with exactly one source and target culture, so index 0 is that
			// pair.
			return fileBasedTranslationMemory.GetLanguageDirection(fileBasedTranslationMemory.SupportedLanguageDirections[0]);
		}

		private bool HasServerBasedProjectTranslationProviderItem(IList<ITranslationProviderItem> projectTranslationProviderItems)
		{
			// Any existing project item counts, whatever its URI, so an entry with a file-based
			// item gets no server item added.
			return projectTranslationProviderItems.Count > 0;
		}

		/// <summary>
		/// All three server settings must be non-empty; a missing one throws ArgumentNullException
		/// with a localized message naming both languages. It connects to the server and derives
		/// the memory's name and path. A memory already at that path is reused. Otherwise the
		/// create conditions and the container are checked, and a new memory is built.
		/// </summary>
		private ITranslationMemoryLanguageDirection CreateServerBasedProjectTranslationMemory(ITranslationMemoryLanguageDirection mainTmLanguageDirection, ILanguageDirection languageDirection, ProjectTranslationMemoryTaskSettings settings)
		{
			CheckCancel();
			Language sourceLanguage = new Language(languageDirection.SourceLanguage.CultureInfo);
			Language targetLanguage = new Language(languageDirection.TargetLanguage.CultureInfo);
			string sourceLanguageDisplayName = sourceLanguage.DisplayName;
			string targetLanguageDisplayName = targetLanguage.DisplayName;
			if (string.IsNullOrEmpty(settings.ParentResourceGroupPath))
			{
				throw new ArgumentNullException("settings.ParentResourceGroupPath", string.Format(StringResources.ProjectTmSettings_InvalidLocationPath, sourceLanguageDisplayName, targetLanguageDisplayName));
			}
			if (string.IsNullOrEmpty(settings.TranslationMemoryContainerPath))
			{
				throw new ArgumentNullException("settings.TranslationMemoryContainerPath", string.Format(StringResources.ProjectTmSettings_InvalidTranslationMemoryContainer, sourceLanguageDisplayName, targetLanguageDisplayName));
			}
			if (string.IsNullOrEmpty(settings.ServerConnectionUri))
			{
				throw new ArgumentNullException("settings.ServerConnectionUri", string.Format(StringResources.ProjectTmSettings_InvalidServer, sourceLanguageDisplayName, targetLanguageDisplayName));
			}
			CheckCancel();
			Uri server = new Uri(settings.ServerConnectionUri);
			TranslationProviderServer translationProviderServer = GetTranslationProviderServer(server);
			CheckCancel();
			ITranslationMemory translationMemory = mainTmLanguageDirection.TranslationProvider;
			// For example, project "Alpha" and main memory "Main TM" give "Alpha_" followed by the
			// safe file name of "Main TM".
			string serverBasedProjectTmName = GetServerBasedProjectTmName(translationMemory, ((IProject)languageDirection.Configuration).Name);
			string serverBasedProjectTmPath = GetServerBasedProjectTmPath(serverBasedProjectTmName, settings.ParentResourceGroupPath);
			CheckCancel();
			ServerBasedTranslationMemory existingServerProjectTm = GetExistingServerProjectTm(translationProviderServer, serverBasedProjectTmPath);
			CheckCancel();
			LanguagePair currentLanguagePair = new LanguagePair(languageDirection.SourceLanguage.CultureInfo, languageDirection.TargetLanguage.CultureInfo);
			if (existingServerProjectTm != null)
			{
				// An existing project memory is reused. Its language direction is added only if it
				// lacks the current pair.
				return UpdateCachedTmAndGetLanguageDirection(existingServerProjectTm, currentLanguagePair, translationMemory);
			}
			// Online and permission checks run only when a new memory must be created, so reusing
			// an existing one works without them.
			CheckConditionsForServerBasedProjectTmCreation();
			TranslationMemoryContainer container = translationProviderServer.GetContainer(settings.TranslationMemoryContainerPath);
			// A container path the server does not resolve stops the task with the same localized
			// message used for an empty container setting.
			if (container == null)
			{
				throw new ProjectApiException(string.Format(StringResources.ProjectTmSettings_InvalidTranslationMemoryContainer, sourceLanguageDisplayName, targetLanguageDisplayName));
			}
			return BuildProjectServerTmAndGetLanguageDirection(translationMemory, languageDirection.Configuration, settings, translationProviderServer, currentLanguagePair, serverBasedProjectTmName, container);
		}

		/// <summary>
		/// If the pair already exists, it is returned without saving and the flag stays unchanged.
		/// Otherwise the method checks the create conditions and adds the pair. When the memory has
		/// no language resources template and no bundle for the source culture, it copies the main
		/// memory's source bundle. Then it saves and sets the flag.
		/// </summary>
		private ITranslationMemoryLanguageDirection UpdateCachedTmAndGetLanguageDirection(ServerBasedTranslationMemory projectServerTm, LanguagePair currentLanguagePair, ITranslationMemory mainTm)
		{
			ITranslationMemoryLanguageDirection languageDirection = projectServerTm.GetLanguageDirection(currentLanguagePair);
			if (languageDirection != null)
			{
				return languageDirection;
			}
			CheckConditionsForServerBasedProjectTmCreation();
			projectServerTm.LanguageDirections.Add(new ServerBasedTranslationMemoryLanguageDirection
			{
				SourceLanguage = currentLanguagePair.SourceCulture,
				TargetLanguage = currentLanguagePair.TargetCulture
			});
			if (projectServerTm.LanguageResourcesTemplate == null)
			{
				// The bundle is looked up by culture name. A null result means the server memory
				// has no resources for the source language yet.
				LanguageResourceBundle languageResourceBundle = projectServerTm.LanguageResourceBundles[currentLanguagePair.SourceCulture.Name];
				if (languageResourceBundle == null)
				{
					CopyTmLanguageResources(mainTm, projectServerTm, currentLanguagePair.SourceCulture);
				}
			}
			CheckCancel();
			projectServerTm.Save();
			CheckCancel();
			_hasAddedNewServerbasedProjectTMs = true;
			return projectServerTm.GetLanguageDirection(currentLanguagePair);
		}

		private ITranslationMemoryLanguageDirection BuildProjectServerTmAndGetLanguageDirection(ITranslationMemory mainTm, IProjectConfiguration languageDirectionConfiguration, ProjectTranslationMemoryTaskSettings settings, TranslationProviderServer translationProviderServer, LanguagePair currentLanguagePair, string tmName, TranslationMemoryContainer tmContainer)
		{
			// The memory is constructed against this server. A Guid.Empty id stops the task with a
			// message naming both languages.
			ServerBasedTranslationMemory serverBasedTranslationMemory = new ServerBasedTranslationMemory(translationProviderServer);
			if (serverBasedTranslationMemory.Id == Guid.Empty)
			{
				string displayName = new Language(currentLanguagePair.SourceCulture.Name).DisplayName;
				string displayName2 = new Language(currentLanguagePair.TargetCulture.Name).DisplayName;
				throw new ProjectApiException(string.Format(StringResources.ProjectTmTask_FailedToCreateTm_NullId, displayName, displayName2));
			}
			serverBasedTranslationMemory.Name = tmName;
			serverBasedTranslationMemory.Description = string.Format(StringResources.ProjectTmTask_ServerBasedProjectTmName, mainTm.Name);
			serverBasedTranslationMemory.Copyright = mainTm.Copyright;
			serverBasedTranslationMemory.FuzzyIndexes = mainTm.FuzzyIndexes;
			serverBasedTranslationMemory.Recognizers = mainTm.Recognizers;
			serverBasedTranslationMemory.Container = tmContainer;
			serverBasedTranslationMemory.IsProjectTranslationMemory = true;
			serverBasedTranslationMemory.ParentResourceGroupPath = settings.ParentResourceGroupPath;
			// The defaults match the file-based case, but the server memory is given no
			// legacy-hash setting.
			WordCountFlags wordCountFlags = WordCountFlags.BreakOnApostrophe;
			TextContextMatchType textContextMatchType = TextContextMatchType.PrecedingSourceAndTarget;
			bool usesIdContextMatching = false;
			if (mainTm is Garletor.LanguagePlatform.TranslationMemoryApi.ITranslationMemory translationMemory)
			{
				wordCountFlags = translationMemory.WordCountFlags;
			}
			if (mainTm is IAdvancedContextTranslationMemory advancedContextTranslationMemory)
			{
				textContextMatchType = advancedContextTranslationMemory.TextContextMatchType;
				usesIdContextMatching = advancedContextTranslationMemory.UsesIdContextMatching;
			}
			serverBasedTranslationMemory.WordCountFlags = wordCountFlags;
			serverBasedTranslationMemory.TokenizerFlags = TokenizerFlags.BreakOnHyphen | TokenizerFlags.BreakOnDash | TokenizerFlags.BreakOnApostrophe;
			serverBasedTranslationMemory.TextContextMatchType = textContextMatchType;
			serverBasedTranslationMemory.UsesIdContextMatching = usesIdContextMatching;
			// Every language direction of the project is added, not only the current pair. The new
			// memory can then serve the other target languages too.
			PopulateLanguageDirections(serverBasedTranslationMemory.LanguageDirections, languageDirectionConfiguration.LanguageDirections);
			ServerBasedTranslationMemory mainServerBasedTranslationMemory = mainTm as ServerBasedTranslationMemory;
			// A fields template is shared only when the main memory is server-based, has a
			// template and is on the same host, compared without regard to case. Otherwise field
			// definitions are cloned, and only when there are any.
			if (mainServerBasedTranslationMemory != null && mainServerBasedTranslationMemory.FieldsTemplate != null && string.Equals(mainServerBasedTranslationMemory.Uri.Host, serverBasedTranslationMemory.Uri.Host, StringComparison.OrdinalIgnoreCase))
			{
				serverBasedTranslationMemory.FieldsTemplate = mainServerBasedTranslationMemory.FieldsTemplate;
			}
			else if (mainTm.FieldDefinitions.Count > 0)
			{
				CopyTmFieldDefinitions(mainTm, serverBasedTranslationMemory);
			}
			// The language resources template follows the same same-host rule. Otherwise only the
			// source culture's bundle is copied.
			if (mainServerBasedTranslationMemory != null && mainServerBasedTranslationMemory.LanguageResourcesTemplate != null && string.Equals(mainServerBasedTranslationMemory.Uri.Host, serverBasedTranslationMemory.Uri.Host, StringComparison.OrdinalIgnoreCase))
			{
				serverBasedTranslationMemory.LanguageResourcesTemplate = mainServerBasedTranslationMemory.LanguageResourcesTemplate;
			}
			else
			{
				CopyTmLanguageResources(mainTm, serverBasedTranslationMemory, currentLanguagePair.SourceCulture);
			}
			CheckCancel();
			serverBasedTranslationMemory.Save();
			CheckCancel();
			// The saved memory is registered in the configuration's provider cache. Cascade items
			// that point at it can then resolve through that cache.
			languageDirectionConfiguration.TranslationProviderCache.AddTranslationProvider(serverBasedTranslationMemory);
			_hasAddedNewServerbasedProjectTMs = true;
			return serverBasedTranslationMemory.GetLanguageDirection(currentLanguagePair);
		}

		private void PopulateLanguageDirections(ServerBasedTranslationMemoryLanguageDirectionCollection translationMemoryLanguageDirections, IEnumerable<ILanguageDirection> languageDirections)
		{
			foreach (ILanguageDirection languageDirection in languageDirections)
			{
				translationMemoryLanguageDirections.Add(new ServerBasedTranslationMemoryLanguageDirection
				{
					SourceLanguage = languageDirection.SourceLanguage.CultureInfo,
					TargetLanguage = languageDirection.TargetLanguage.CultureInfo
				});
			}
		}

		/// <summary>
		/// Credentials come from the identity cache under a key derived from the server URI. An
		/// empty key or missing credentials throws ProjectApiException before any client is
		/// created.
		/// </summary>
		private TranslationProviderServer GetTranslationProviderServer(Uri server)
		{
			CheckCancel();
			Garletor.Desktop.Platform.ServerConnectionPlugin.Client.IdentityModel.UserCredentials userCredentials = null;
            string identityKey = Garletor.Desktop.Platform.ServerConnectionPlugin.Client.IdentityModel.IdentityHelpers.GetIdentityKey(server);
			if (!string.IsNullOrEmpty(identityKey))
			{
				userCredentials = _identityInfoCache.GetUserCredentials(identityKey);
			}
			if (userCredentials == null)
			{
				throw new ProjectApiException(StringResources.ProjectTmTask_UnableToDetermineUserCredentials);
			}
            CheckCancel();
            IServerBasedTranslationMemoryClient serverBasedTranslationMemoryClient = TranslationMemoryAdminstrationClientFactory.Create(server.ToString(), userCredentials);
            return new TranslationProviderServer(server, serverBasedTranslationMemoryClient);
		}

		private ServerBasedTranslationMemory GetExistingServerProjectTm(TranslationProviderServer tps, string projectTmPath)
		{
			// Only the language directions are requested. Callers treat a null result as "no
			// project memory at this path".
			return tps.GetTranslationMemory(projectTmPath, TranslationMemoryProperties.LanguageDirections);
		}

		/// <summary>
		/// An unpublished project passes without checks. A published one must have its server
		/// reachable for the publishing user names, and the user must hold the "PROJ.edit"
		/// permission; otherwise an AutomaticTaskException stops the task.
		/// </summary>
		private void CheckConditionsForServerBasedProjectTmCreation()
		{
			CheckCancel();
			if (CurrentProject.IsPublished)
			{
				if (!_serverConnectionService.IsServerAvailable(CurrentProject.PublishProjectOperation.UnqualifiedServerUri.AbsoluteUri, CurrentProject.PublishProjectOperation.OriginalServerUserName, CurrentProject.PublishProjectOperation.ServerUserName))
				{
					throw new AutomaticTaskException(StringResources.ShouldBeOnlineToCreateNewProjectTMs);
				}
                if (!CurrentProject.ExecuteOperation("ServerUserHasPermissionOperation", "PROJ.edit").IsSuccesful)
				{
					throw new AutomaticTaskException(StringResources.ShouldHaveEditProjectPermissionToCreateNewProjectTMs);
				}
			}
		}

		/// <summary>
		/// The project name comes first and the safe file name of the main memory's name follows,
		/// joined by an underscore.
		/// </summary>
		private string GetServerBasedProjectTmName(ITranslationMemory templateTm, string namePrefix)
		{
			return namePrefix + "_" + ProjectTranslationMemoryUtil.CreateSafeFileName(templateTm.Name);
		}

		/// <summary>
		/// Joins the location and name with exactly one slash at the join. For example, "/Org" and
		/// "/Org/" both give "/Org/Alpha_…"; a slash already at the start of the name is not
		/// removed.
		/// </summary>
		private string GetServerBasedProjectTmPath(string tmName, string tmLocation)
		{
			string tmPath = tmLocation;
			if (!tmPath.EndsWith("/"))
			{
				tmPath += "/";
			}
			return tmPath += tmName;
		}

		/// <summary>
		/// Empties the per-language collectors, so a later InitializeTask can add the same keys
		/// again.
		/// </summary>
		public void ClearDataCollectors()
		{
			_dataCollectors.Clear();
		}
	}
}
