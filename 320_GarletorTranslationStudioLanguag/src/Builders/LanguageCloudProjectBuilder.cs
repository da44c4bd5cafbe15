/*
 * Turns a downloaded cloud project model into a local project, and later reapplies the same model
 * to an existing local project. CreateProject validates and cleans the name, builds a cloud-backed
 * repository and creates the project from a template. It then applies the customer, analysis
 * bands, translation providers, settings and cloud task templates, saves, and reloads.
 * UpdateProject and SyncProject look the project up by its Guid and reapply overlapping parts of
 * the same data. Both pass the existing-project flag so that the translation profile entry keeps
 * its cascade position and options. All three first strip the derived fragment from the
 * translation profile name.
 */
using System;
using System.Globalization;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Web;
using System.Text.RegularExpressions;
using Microsoft.Extensions.Logging;
using Garletor.ApiClientSdk.StudioBFF.Models;
using Garletor.ApiClientSdk.StudioBFF.Models.TranslationProvider;
using Garletor.ApiClientSdk.StudioBFF.ResponseModels;
using Garletor.Core.Globalization;
using Garletor.Desktop.Platform.Services;
using Garletor.LanguagePlatform.Core;
using Garletor.LanguagePlatform.TranslationMemoryApi;
using Garletor.ProjectApi;
using Garletor.ProjectApi.Implementation;
using Project = Garletor.ProjectApi.Implementation.Project;
using TranslationProviderItem = Garletor.ProjectApi.TranslationProviderItem;
using WorkflowStage = Garletor.ProjectApi.WorkflowStage;
using Garletor.ProjectApi.Implementation.Interfaces;
using Garletor.ProjectApi.Implementation.LanguageCloudTasks;
using Garletor.ProjectApi.Implementation.ProjectSettings;
using Garletor.ProjectApi.Implementation.Repositories;
using Garletor.TranslationStudio.Common;
using Garletor.TranslationStudio.LanguageCloud.Interfaces;
using Garletor.TranslationStudio.LanguageCloud.ProjectSettings;

namespace Garletor.TranslationStudio.LanguageCloud.Builders
{
	/// <summary>
	/// Only the constructor and CreateProject read the injected fields; the provider-handling
	/// helpers are static so callers outside this class can reuse them.
	/// </summary>
	public class LanguageCloudProjectBuilder: ILanguageCloudProjectBuilder
	{
		/// <summary>
		/// Scheme of the URI that identifies the cloud translation profile entry; it is used both
		/// to build that URI and to find it again in the cascade.
		/// </summary>
		private const string LcProviderUriPrefix = "languagecloud.translation.http";
		private readonly ILogger _logger;
		private readonly ITelemetryService _telemetryService;
		private readonly ILoggerFactory _loggerFactory;
		private readonly IProjectsProvider _projectsProvider;
		private readonly ILanguageCloudProjectTemplateBuilder _projectTemplateBuilder;
		private readonly IServerEvents _serverEvents;
		private readonly ILanguageCloudProjectSettingsConverter _settingsConverter;
		private readonly IProjectRepositorySerializer _projectRepositorySerializer;
		public LanguageCloudProjectBuilder(IProjectsProvider projectsProvider, ITelemetryService telemetryService, ILoggerFactory loggerFactory, ILanguageCloudProjectTemplateBuilder languageCloudProjectTemplateBuilder, IServerEvents serverEvents, ILanguageCloudProjectSettingsConverter settingsConverter, IProjectRepositorySerializer projectRepositorySerializer)
		{
			_logger = loggerFactory.CreateLogger<ILogger>();
			_projectsProvider = projectsProvider;
			_telemetryService = telemetryService;
			_loggerFactory = loggerFactory;
			_projectTemplateBuilder = languageCloudProjectTemplateBuilder;
			_serverEvents = serverEvents;
			_settingsConverter = settingsConverter;
			_projectRepositorySerializer = projectRepositorySerializer;
		}

		public IProject CreateProject(string defaultTemplateLocation, ProjectModelDownload languageCloudProject)
		{
			// Any failure is logged and rethrown with `throw;`, which keeps the original stack
			// trace, so callers still see the exception.
			try
			{
				ReviewTranslationEngineName(languageCloudProject);
				// The local folder is named after the cloud project Id, not its display name, so
				// renaming in the cloud does not move the folder.
				string proposedCloudProjectPath = Path.Combine(CommonPaths.RecentCloudProjectsLocation, languageCloudProject.Id);

				// Validation runs before cleaning. A name with characters outside the allowed set
				// throws here, while the allowed ones are removed by CleanIllegalCharacters.
				ValidateLCProjectName(languageCloudProject.Name);
				string cleanedProjectName = CleanIllegalCharacters(languageCloudProject.Name);

				_projectsProvider.CheckProjectFolder(proposedCloudProjectPath);

				var projectRepository = new LanguageCloudProjectRepository(_serverEvents, _projectsProvider.PathUtil, languageCloudProject, _projectsProvider.UserProvider.CurrentUser, _telemetryService, _loggerFactory, _projectRepositorySerializer);
				// Folder information is added to the repository before the project is created from
				// it.
				projectRepository.AddFolderInfoForLCProject(languageCloudProject);
				var project = CreateProject(defaultTemplateLocation,
					proposedCloudProjectPath,
					cleanedProjectName,
					projectRepository,
					languageCloudProject);

				project.ChangeCustomer(new CustomerLC(languageCloudProject.Customer));
				UpdateAnalysisBands(project, languageCloudProject);
				AddTranslationProviders(project, languageCloudProject);

				// The order here matters: settings and task templates are written to the project
				// object before project.Save and the provider's Save persist everything in one
				// pass.
				SaveSettings(project, languageCloudProject);
				SaveCloudTaskTemplates(project, languageCloudProject);
				project.Save();
				_projectsProvider.Save();
				project.ForceReload();
				return project;
			}
			catch (Exception ex)
			{
				_logger.LogError(ex, ex.Message);
				throw;
			}
		}

		/// <summary>
		/// Three sources feed the cascades in turn. First the profile entry, when both its Id and
		/// name are non-empty. Then project-level entries, then per-target-language entries. A null
		/// section is skipped.
		/// </summary>
		public static void AddTranslationProviders(IProject project, ProjectModelDownload languageCloudProject, bool isExistingProject = false)
		{
			if (!string.IsNullOrEmpty(languageCloudProject.TranslationProfileId) && !string.IsNullOrEmpty(languageCloudProject.TranslationProfileName))
			{
				HandleTranslationProfile(project, languageCloudProject, isExistingProject);
			}

			if (languageCloudProject.ProjectCascadeItem != null)
			{
				AddProjectLevelTranslationProviders(project, languageCloudProject);
			}

			if (languageCloudProject.LanguageCascadeItems != null)
			{
				AddLanguageDirectionTranslationProviders(project, languageCloudProject);
			}

			project.Save();
		}

		/// <summary>
		/// The profile entry is replaced in place. Its position, enabled flag, search and update
		/// options, penalty and SmartLookupEnabled value carry over to the rebuilt entry.
		/// </summary>
		private static void HandleTranslationProfile(IProject project, ProjectModelDownload cloudProject, bool isExisting)
		{
			var profileUriFragment = $"{LcProviderUriPrefix}://{cloudProject.TranslationProfileId}";
			// Matching uses Contains on the absolute URI, so query parameters such as ProfileName
			// do not affect the lookup.
			var existingEntries = project.CascadeItem.CascadeEntryItems
				.Where(p => p.MainTranslationProviderItem.Uri.AbsoluteUri.Contains(profileUriFragment));

			// The default index is the current count, so a new profile entry is appended at the
			// end of the cascade.
			int index = project.CascadeItem.CascadeEntryItems.Count;

			if (isExisting && existingEntries.Any())
			{
				var existingEntry = existingEntries.First();
				index = project.CascadeItem.CascadeEntryItems.IndexOf(existingEntry);
				var enabled = existingEntry.MainTranslationProviderItem.Enabled;
				var performUpdate = existingEntry.PerformUpdate;
				var performNormalSearch = existingEntry.PerformNormalSearch;
				var performConcordanceSearch = existingEntry.PerformConcordanceSearch;
				var penalty = existingEntry.Penalty;
				var uriBuilder = new TranslationProviderUriBuilder(existingEntry.MainTranslationProviderItem.Uri);
				// The query value is URL-decoded and parsed. A missing or non-boolean value yields
				// false, because `&& val` only holds on a successful parse.
				var isSmartLookupEnabled = bool.TryParse(HttpUtility.UrlDecode(uriBuilder["SmartLookupEnabled"]), out var val) && val;

				// The old entry is removed before the new one is inserted at the same index, so
				// the cascade length stays unchanged.
				project.CascadeItem.CascadeEntryItems.Remove(existingEntry);

				SaveTranslationEngine(project, cloudProject, index, enabled, performUpdate, performNormalSearch, performConcordanceSearch, penalty, isSmartLookupEnabled);
			}
			else
			{
				SaveTranslationEngine(project, cloudProject, index, enabled: true, performUpdate: true,
					performNormalSearch: true, performConcordanceSearch: true, penalty: 0);
			}
		}

		private static void AddProjectLevelTranslationProviders(IProject project, ProjectModelDownload cloudProject)
		{
			foreach (var provider in cloudProject.ProjectCascadeItem.CascadeEntryItem)
			{
				var uri = provider.MainTranslationProviderItem?.Uri;
				// An entry is added only when its URI is present, not already in the cascade
				// (exact AbsoluteUri string match), and parses as absolute. Repeated calls
				// therefore do not create duplicates.
				if (!string.IsNullOrWhiteSpace(uri) &&
				    !project.CascadeItem.CascadeEntryItems.Any(p => p.MainTranslationProviderItem.Uri.AbsoluteUri == uri) &&
				    Uri.TryCreate(uri, UriKind.Absolute, out var parsedUri))
				{
					var cascadeEntry = CreateCascadeEntryItem(parsedUri, provider);
					project.CascadeItem.CascadeEntryItems.Add(cascadeEntry);
				}
			}
		}

		private static void AddLanguageDirectionTranslationProviders(IProject project, ProjectModelDownload cloudProject)
		{
			foreach (var kvp in cloudProject.LanguageCascadeItems)
			{
				var languageCode = kvp.Key;
				var cascadeItem = kvp.Value;

				if (cascadeItem?.CascadeEntryItem != null && cascadeItem.CascadeEntryItem.Any())
				{
					// The dictionary key is matched case-insensitively against the target
					// language's ISO abbreviation; directions with no target language never match.
					// Keys without a matching direction are ignored.
					ILanguageDirection languageDirection = project.LanguageDirections
						.FirstOrDefault(ld => ld.TargetLanguage?.IsoAbbreviation.Equals(languageCode, StringComparison.OrdinalIgnoreCase) == true);

					if (languageDirection != null)
					{
						var cascade = languageDirection.CascadeItem;

						foreach (var provider in cascadeItem.CascadeEntryItem)
						{
							var uri = provider.MainTranslationProviderItem?.Uri;
							if (!string.IsNullOrWhiteSpace(uri) &&
							    !cascade.CascadeEntryItems.Any(e => e.MainTranslationProviderItem.Uri.AbsoluteUri == uri) &&
							    Uri.TryCreate(uri, UriKind.Absolute, out var parsedUri))
							{
								var cascadeEntry = CreateCascadeEntryItem(parsedUri, provider);
								cascade.CascadeEntryItems.Add(cascadeEntry);
							}
						}

						// OverrideParent is copied only for directions that were found and had at
						// least one incoming entry.
						cascade.OverrideParent = cascadeItem.OverrideParent;
					}
				}
			}
		}

		private static ProjectCascadeEntryItem CreateCascadeEntryItem(Uri parsedUri, CascadeEntryItem entry)
		{
			// A new list of providers is passed to each entry, so every entry starts empty and
			// shares no list with another.
			var translationProvider = new TranslationProviderItem(parsedUri, entry.MainTranslationProviderItem.State, entry.MainTranslationProviderItem.Enabled);
			return new ProjectCascadeEntryItem(translationProvider, new List<ITranslationProviderItem>(), entry.PerformUpdate, entry.PerformNormalSearch, entry.PerformConcordanceSearch, entry.Penalty);
		}

		private static void SaveTranslationEngine(IProject project, ProjectModelDownload languageCloudProject, int languageCloudProfilePosition, bool enabled, bool performUpdate,
			bool performNormalSearch, bool performConcordanceSearch, int penalty, bool isSmartLookupEnabled = false)
		{
			var uriData = $"{LcProviderUriPrefix}://{languageCloudProject.TranslationProfileId}?SmartLookupEnabled={isSmartLookupEnabled}&ProfileName={Uri.EscapeDataString(languageCloudProject.TranslationProfileName)}";
			Uri.TryCreate(uriData, UriKind.Absolute, out var uri);
			var translationProvider = new TranslationProviderItem(uri, "", enabled);
			project.CascadeItem.CascadeEntryItems.Insert(languageCloudProfilePosition, new ProjectCascadeEntryItem(translationProvider, new List<ITranslationProviderItem>(), performUpdate, performNormalSearch,
				performConcordanceSearch, penalty));

			project.Save();
		}

        /// <summary>
        /// Characters from the custom list are left for CleanIllegalCharacters to strip. Any other
        /// invalid file-name character throws, and the message lists the full invalid set.
        /// </summary>
        internal static void ValidateLCProjectName(string projectName)
        {
			char[] customAllowedCharacters = new[] { ':', '/', '\\', '!', '?', '*', '<', '>', '|', '"' };
			var modifiedInvalidCharacters = Path.GetInvalidFileNameChars().Except(customAllowedCharacters).ToArray();
			if(projectName.IndexOfAny(modifiedInvalidCharacters) != -1)
            {
				throw new InvalidProjectNameException(string.Format(StringResources.InvalidProjectNameException_InvalidCharacters, new string(Path.GetInvalidFileNameChars())));
			}
        }

		public void UpdateProject(ProjectModelDownload languageCloudProject)
		{
			ReviewTranslationEngineName(languageCloudProject);
			// Guid.Parse throws if the Id is not a Guid. A project that is missing, or is not the
			// concrete Project type, yields null, and the method then does nothing.
			var updatingProject = _projectsProvider.GetProject(Guid.Parse(languageCloudProject.Id)) as Project;

			if (updatingProject != null)
			{
				// Reloading first means the cloud data is applied on top of the latest stored
				// state.
				updatingProject.ForceReload();
				(updatingProject.ProjectRepository as LanguageCloudProjectRepository)?.Refresh(languageCloudProject);
				SaveCloudTaskTemplates(updatingProject, languageCloudProject);
				UpdateAnalysisBands(updatingProject, languageCloudProject);
				updatingProject.Settings.GetSettingsGroup<Garletor.ProjectApi.Implementation.ProjectSettings.ProjectSettings>().AccountId = languageCloudProject.AccountId;
				_settingsConverter.SetSettings(updatingProject, languageCloudProject);
				AddTranslationProviders(updatingProject, languageCloudProject, true);

				updatingProject.Save();
				updatingProject.ForceReload();
			}
		}

		public void SyncProject(ProjectModelDownload languageCloudProject)
		{
			ReviewTranslationEngineName(languageCloudProject);
			var updatingProject = _projectsProvider.GetProject(Guid.Parse(languageCloudProject.Id)) as Project;

			if (updatingProject != null)
			{
				updatingProject.ForceReload();
				updatingProject.ChangeProjectName(languageCloudProject.Name);
				updatingProject.Description = languageCloudProject.Description;
				// The due date is parsed with the invariant culture, so the cloud string format
				// does not depend on the user's locale; an unparsable value throws.
				updatingProject.DueDate = DateTime.Parse(languageCloudProject.DueDateTime, CultureInfo.InvariantCulture);
				(updatingProject.ProjectRepository as LanguageCloudProjectRepository)?.AddOrUpdateProjectTasks(languageCloudProject);
				SaveCloudTaskTemplates(updatingProject, languageCloudProject);
				UpdateAnalysisBands(updatingProject, languageCloudProject);
				AddTranslationProviders(updatingProject, languageCloudProject, isExistingProject: true);
				_settingsConverter.SetSettingsForSyncUpdate(updatingProject, languageCloudProject);

				updatingProject.Save();
				updatingProject.ForceReload();
			}
		}

		public void UpdateProjectSettings(Project localProject, ProjectSettingsAndFileTypes settingsAndFileTypes)
		{
			_settingsConverter.SetSettings(localProject, settingsAndFileTypes);
		}

		protected virtual void SaveSettings(IProject newProject, ProjectModelDownload languageCloudProject)
		{
			_settingsConverter.SetSettings(newProject, languageCloudProject);
			// The folder-structure migration status is set to Migrated after the converter has
			// written the other settings.
			newProject.Settings.GetSettingsGroup<Garletor.ProjectApi.Implementation.ProjectSettings.ProjectSettings>().FolderStructureMigration = FolderStructureMigrationStatus.Migrated;
		}

		protected virtual IProject CreateProject(string defaultTemplateLocation, string proposedProjectPath, string curatedProjectName,
			IProjectRepository projectRepository, ProjectModelDownload languageCloudProject)
		{
			// This relies on the injected provider being the concrete ProjectsProvider, since
			// CreateNewProject is called through that type.
			var projectsProvider = _projectsProvider as ProjectsProvider;
			return projectsProvider.CreateNewProject(projectRepository, curatedProjectName, new Language(languageCloudProject.SourceLanguage),
				languageCloudProject.TargetLanguages.Select(targetLanguage => new Language(targetLanguage)).ToArray(), _projectTemplateBuilder.GetProjectTemplate(defaultTemplateLocation),
				proposedProjectPath);
		}
		protected virtual void SaveCloudTaskTemplates(IProject newProject, ProjectModelDownload languageCloudProject)
		{
			if (newProject == null)
			{
				return;
			}

			var cloudTaskSettingsManager = new CloudTaskSettingsManager(newProject, _loggerFactory.CreateLogger<CloudTaskSettingsManager>());
			foreach (var task in languageCloudProject.Tasks)
			{
				if (task.TaskDetails != null)
				{
					// The cloud task type is mapped to a WorkflowStage by name; a name with no
					// matching stage becomes WorkflowStage.Unknown.
					if (!Enum.TryParse(task.TaskDetails.TaskStudioType.ToString(), out WorkflowStage taskStudioType))
					{
						taskStudioType = WorkflowStage.Unknown;
					}

					// A null IsLocallyExecutable counts as false. Tasks without TaskDetails are
					// skipped entirely.
					var executeLocally = task.TaskDetails.IsLocallyExecutable.HasValue &&
					                     task.TaskDetails.IsLocallyExecutable.Value;
					cloudTaskSettingsManager.SetCloudTaskTemplate(
						task.TaskDetails.TaskName,
						task.TaskDetails.TaskSystemKey,
						taskStudioType,
						executeLocally);
				}
			}
		}

		private void ReviewTranslationEngineName(ProjectModelDownload languageCloudProject)
		{
			// The last eight characters of the Id are dropped and dashes removed. For example, Id
			// "ab-cd-ef-12345678" gives "abcdef", and that text is then cut out of the profile
			// name wherever it occurs.
			var awsTranslationProfileID = languageCloudProject.Id.Remove(languageCloudProject.Id.Length - 8).Replace("-", string.Empty);
			if (languageCloudProject.TranslationProfileName != null && languageCloudProject.TranslationProfileName.Contains(awsTranslationProfileID))
			{
				languageCloudProject.TranslationProfileName = languageCloudProject.TranslationProfileName.Replace(awsTranslationProfileID, string.Empty);
			}
		}

		private static string CleanIllegalCharacters(string folderName)
		{
			// Every invalid file-name or path character is removed. For example, on Windows "Q1:
			// Report" becomes "Q1 Report".
			var regex =
				new Regex("[" + Regex.Escape(new string(Path.GetInvalidFileNameChars())
				                                     + new string(Path.GetInvalidPathChars())) + "]");
			return regex.Replace(folderName, string.Empty);
		}

		private void UpdateAnalysisBands(IProject localProject, ProjectModelDownload languageCloudProject)
		{
			if (languageCloudProject.ProjectAnalysisStatistics != null)
			{
				_logger.LogDebug("Setting analisys stats from cloud");
				// One band per fuzzy category, taking each category's minimum match value in
				// enumeration order. For example, categories with minimums 50, 75, 85, 95, 100
				// give five bands.
				var bands = new int[languageCloudProject.ProjectAnalysisStatistics.Fuzzy.Count];
				var index = 0;
				foreach (var band in languageCloudProject.ProjectAnalysisStatistics.Fuzzy)
				{
					bands[index] = band.FuzzyMatchCategory.MinimumMatchValue;
					index++;
				}

				localProject.SetAnalysisBands(bands);
			}
			else
			{
				_logger.LogDebug("Setting analisys stats default");
				// Without cloud statistics, the project falls back to fixed bands starting at 50,
				// 75, 85 and 95.
				localProject.SetAnalysisBands(new[] { 50, 75, 85, 95 });
			}
		}
	}
}
