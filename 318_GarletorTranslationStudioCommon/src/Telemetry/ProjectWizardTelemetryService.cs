/*
 * Builds and sends a single tracking event for each project wizard run. Both public entry points
 * store the project in a shared field and then create a fresh event whose name depends on creation
 * or migration. Each private step adds properties to that shared event, and the finished event is
 * sent once at the end. The event-creating step must run first, because every other step writes
 * into _trackingEvent. Migration skips the published and assignment step, and passes its own due
 * date for comparison. Provider counts come from TuCountDictionary, which recomputes them from the
 * project unless a dictionary was assigned.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using Garletor.Core.Globalization;
using Garletor.Core.Settings;
using Garletor.Desktop.Platform.Services;
using Garletor.Platform.Interfaces.Telemetry;
using Garletor.ProjectApi;
using Garletor.ProjectApi.Implementation.Server;
using Garletor.ProjectApi.Settings;
using Garletor.ProjectApi.Translation;
using Microsoft.Extensions.Logging;

namespace Garletor.TranslationStudio.Common.Telemetry
{
	/// <summary>
	/// Telemetry service that reports project telemetry
	/// </summary>
	public class ProjectWizardTelemetryService : IProjectWizardTelemetryService
	{
		/// <summary>
		/// Holds the event under construction for the current run. It is replaced at the start of
		/// each run, and every helper adds its properties to it.
		/// </summary>
		private TrackingEvent _trackingEvent;
		private IProject _project;
		private readonly ITelemetryService _telemetryService;
		private readonly ILogger<ProjectWizardTelemetryService> _logger;
		/// <summary>
		/// Stays null unless assigned through the TuCountDictionary setter.
		/// </summary>
		private Dictionary<ITranslationProviderItem, int> _tuCountDictionary;

		/// <summary>
		/// Initializes a new instance of the <see cref="ProjectWizardTelemetryService" /> class.
		/// </summary>
		/// <param name="telemetryService">The telemetry service invoked.</param>
		/// <param name="logger">The logger.</param>
		public ProjectWizardTelemetryService(ITelemetryService telemetryService, ILogger<ProjectWizardTelemetryService> logger)
        {
			_telemetryService = telemetryService;
			_logger = logger;
        }

		/// <summary>
		/// When nothing was assigned, each read recomputes the providers and unit counts from the
		/// current _project. The result is not stored, so only an assigned dictionary is reused
		/// between reads.
		/// </summary>
		internal Dictionary<ITranslationProviderItem, int> TuCountDictionary
		{
			get => _tuCountDictionary ?? TranslationTelemetryUtil.GetUniqueProvidersWithUnitCount(_project, _logger);
			set => _tuCountDictionary = value;
		}

		/// <summary>
		/// Tracks the creation project telemetry events.
		/// </summary>
		/// <param name="duration">The duration.</param>		
		/// <param name="project">Currently created project.</param>
		public void TrackProjectCreationTelemetryEvents(string duration, IProject project)
		{
			// Every helper reads _project, so it must be set before any of them runs.
			_project = project;
			// Creates _trackingEvent; the later steps would fail or write to a previous run's
			// event without it.
			CreateLocalProjectSpecificTelemetry(duration);
			ProjectReferenceSpecificTelemetryPoints();
			GeneralPageSpecificTelemetryPoints();
			// Passing null selects the creation rule, which reports "Added" for a present, future
			// due date.
			DueDateSpecificTelemetryPoint(null);
			LanguageSpecificTelemetryPoints();
			TranslationMemorySpecificTelemetryPoints();
			TermbaseSpecificTelemetryPoints();
			GroupshareMetricsSpecificTelemetryPoints();
			ProjectFilesSpecificTelemetryPoints();
			_telemetryService.TrackEvent(_trackingEvent);
		}

		/// <summary>
		/// Tracks the telemetry events related to migration from local project to LSP.
		/// </summary>
		/// <param name="duration">The duration of the migration action.</param>
		/// <param name="lcProjectDueDateTime">The due date of the project.</param>
		/// <param name="project">The project being migrated.</param>
		public void TrackProjectMigrationTelemetryEvents(string duration, DateTime lcProjectDueDateTime, IProject project)
		{
			_project = project;
			// Creates the migration-named event, which also carries an external ID.
			MigrateLocalProjectSpecificTelemetry(duration);
			ProjectReferenceSpecificTelemetryPoints();
			GeneralPageSpecificTelemetryPoints();
			// The migration rule reports a due date only when the wizard's value differs from the
			// project's.
			DueDateSpecificTelemetryPoint(lcProjectDueDateTime);
			LanguageSpecificTelemetryPoints();
			TranslationMemorySpecificTelemetryPoints();
			TermbaseSpecificTelemetryPoints();
			ProjectFilesSpecificTelemetryPoints();
			_telemetryService.TrackEvent(_trackingEvent);
		}

		private void CreateLocalProjectSpecificTelemetry(string duration)
		{
			_trackingEvent = new TrackingEvent("Project Wizard - Project Creation");
			_trackingEvent.Properties.Add("Project Creation Duration", duration);
			_trackingEvent.Properties.Add("Project ID", _project.Guid.ToString());
		}
		
		private void MigrateLocalProjectSpecificTelemetry(string duration)
		{
			_trackingEvent = new TrackingEvent("Save to Cloud Wizard - Save to Cloud");
			_trackingEvent.Properties.Add("Project migration to Cloud Duration", duration);
			_trackingEvent.Properties.Add("Project ID", _project.Guid.ToString());
			_trackingEvent.Properties.Add("External Project ID", _project.Guid.ToString());
		}

		private void TranslationMemorySpecificTelemetryPoints()
		{
			var tmTelemPointBase = "Project Translation Providers";

			var allTmProviders = TuCountDictionary;
			// The count is always added, even as "0".
			_trackingEvent.Properties.Add(tmTelemPointBase + " Count", allTmProviders.Count.ToString());
			var reportString = ReportIdAndCountForProviders(allTmProviders);
			// Each provider contributes at least ";", so the string is empty only when there are
			// no providers, and the list property is then left out.
			if (!string.IsNullOrEmpty(reportString))
				_trackingEvent.Properties.Add(tmTelemPointBase, reportString);
		}

		/// <summary>
		/// Joins one "id count;" entry per provider. For example, an id A with 120 units gives "A
		/// 120;". A negative count gives "A;", and a null id leaves only " 120;".
		/// </summary>
		private static string ReportIdAndCountForProviders(Dictionary<ITranslationProviderItem, int> allTmProviders)
		{
			var telemetryStringBld = new StringBuilder();
			foreach (var tmProvider in allTmProviders)
			{
				var id = TranslationTelemetryUtil.GetProviderId(tmProvider.Key.Uri);
				telemetryStringBld.Append(id ?? "");
				// Genuine provider TUs should be always greater than or equal to zero, otherwise we do not usually
				// witness this in regular project wizard.
				if (tmProvider.Value >= 0)
					telemetryStringBld.Append(string.Format(" {0}", tmProvider.Value));
				// Appending semicolon so it is easier to split TM telemetry points later.
				telemetryStringBld.Append(";");
			}

			return telemetryStringBld.ToString();
		}

		private void ProjectFilesSpecificTelemetryPoints()
		{
			// Only the files of the source language are measured.
			var projectFiles = _project.GetProjectFiles(_project.SourceLanguage);
			var fileSizes = projectFiles.Select(f => f.Size);
			var fileTypes = projectFiles.Select(f => f.FileTypeDefinitionId);
			// Keeps the files that are merged files; the merged-files property is added only when
			// at least one is found.
			var combinedFiles = projectFiles.Where(f => f is IMergedTranslatableFile).Cast<IMergedTranslatableFile>();

			var fileTypesString = string.Empty;
			var size = fileSizes.Sum();
			// Integer division truncates, e.g. 1000 bytes over 3 files gives 333; an empty file
			// list gives 0.
			var averageSize = (projectFiles.Length == 0 ? 0 : (int)size / projectFiles.Length).ToString();

			var combinedFilesCount = combinedFiles.Count();
			if (combinedFilesCount > 0)
			{
				_trackingEvent.Properties.Add("Project Files - Merged files", combinedFilesCount.ToString());
			}

			// Null type IDs are skipped, and each remaining ID is followed by "; ", so two types X
			// and Y give "X; Y; ". With no types the result is an empty string.
			fileTypesString = fileTypes.Where(fileType => fileType != null).Aggregate(fileTypesString, (current, fileType) => current + (fileType + "; "));
				
			_trackingEvent.Properties.Add("Project Files - File Types", fileTypesString);
			// No space is inserted, so the value reads, for example, "333bytes".
			_trackingEvent.Properties.Add("Project Files - Average size", averageSize + "bytes");
			_trackingEvent.Properties.Add("Project Files", projectFiles.Length.ToString());
		}

		private void GroupshareMetricsSpecificTelemetryPoints()
		{
			var projectPlanningSettings = _project.Settings.GetSettingsGroup<ProjectPlanningSettings>();
			var projectAssignmentsSettings = projectPlanningSettings.Assignments;
			_trackingEvent.Properties.Add("Published project", _project.IsPublished.ToString());
			// "Assigned Users" is added once, as "True", at the first assignment that has any
			// assignee. It is left out otherwise and is never reported as false.
			if (projectAssignmentsSettings.Value != null)
			{
				foreach (var item in projectAssignmentsSettings.Value)
				{
					if (item.Assignees.Any())
					{
						_trackingEvent.Properties.Add("Assigned Users", bool.TrueString);
						break;
					}
				}
			}
		}

		private void ProjectReferenceSpecificTelemetryPoints()
		{
			// Any project with a template counts as template-based; all others are reported as
			// created from a reference project.
			_trackingEvent.Properties.Add("Project Reference Type", _project.ProjectTemplate != null ? "Template" : "Reference Project");
		}

		private void LanguageSpecificTelemetryPoints()
		{
			// The count comes from the language directions, while the names below come from
			// TargetLanguages.
			var languageCount = _project.LanguageDirections.Length;
			_trackingEvent.Properties.Add("Target Languages Count", languageCount.ToString());

			var targetLanguages = _project.TargetLanguages;
			var targetLanguageNames = targetLanguages.Aggregate(string.Empty, (current, language) => current + (language.DisplayName + "; "));
			_trackingEvent.Properties.Add("Target Languages", targetLanguageNames);
			_trackingEvent.Properties.Add("Source Language", _project.SourceLanguage.DisplayName);
		}

		private void TermbaseSpecificTelemetryPoints()
		{
			var termbases = _project.TermbaseConfiguration.Termbases;
			var lspTermbaseCount = 0;
			var localTermbaseCount = 0;
			// Every termbase falls into exactly one of the two counters, so the two counts add up
			// to the total. The trailing spaces in the three keys are part of the property names.
			foreach (var termbase in termbases)
			{
				if (termbase.IsLocalTermbase())
				{
					localTermbaseCount++;
				}
				else
				{
					lspTermbaseCount++;
				}
			}

			_trackingEvent.Properties.Add("Local Termbases count ", localTermbaseCount.ToString());
			_trackingEvent.Properties.Add("Server Termbases count ", lspTermbaseCount.ToString());
			_trackingEvent.Properties.Add("Termbase count ", termbases.Count.ToString());
		}

		private void GeneralPageSpecificTelemetryPoints()
		{
			var sourceContentSettings = _project.Settings
				.GetSettingsGroup<SourceContentSettings>();
			_trackingEvent.Properties.Add("Allow source editing", sourceContentSettings.AllowSourceEditing.ToString());
			_trackingEvent.Properties.Add("Allow merge across paragraphs", sourceContentSettings.AllowMergeAcrossParagraphs.ToString());
			_trackingEvent.Properties.Add("Use Word-based Tokenization", sourceContentSettings.EnableIcuTokenization.ToString());
			_trackingEvent.Properties.Add("Project Type", _project.ProjectType.ToString());
			// The customer property is reported only when a customer is set, and without its
			// details.
			if (_project.Customer != null)
			{
				_trackingEvent.Properties.Add("Customer", "Added");
			}
		}

		private void DueDateSpecificTelemetryPoint(DateTime? newDueDate)
		{
			if (newDueDate != null)
			{
				// In migration the property is added only when the wizard's date differs from the
				// project's stored due date.
				var isDueDateChanged = _project.DueDate.Equals(newDueDate.Value) == false;
				if (isDueDateChanged)
				{
					_trackingEvent.Properties.Add("Due date", "Changed in the migration wizard");
				}
			}
			else 
			{
				// DateTime.MaxValue counts as no due date, and a date earlier than the local
				// current time does not count as added.
				var isValidDueDatePresent = _project.DueDate.Equals(DateTime.MaxValue) == false && _project.DueDate >= DateTime.Now;
				if (isValidDueDatePresent)
				{
					_trackingEvent.Properties.Add("Due date", "Added");
				}
			}
		}
	}
}
