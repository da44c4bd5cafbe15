/*
 * Builds and analyses a new project for a request. Analyse picks a template and opens translation
 * memories. It derives languages from those memories or from a file's detected languages, creates
 * the project, adds the files and attaches the memories, generating empty ones if none were found.
 * It then runs scan, conversion, split and analysis as one complex task and hands the saved
 * project to the result service. On any exception it logs, deletes the partly built project and
 * rethrows.
 */
using Garletor.Community.Studio.Project.Automation.Service.Interfaces;
using Garletor.Community.Studio.Project.Automation.Service.Models;
using Garletor.Community.Studio.Project.Automation.Service.Models.Analyse;
using Garletor.Core.Globalization;
using Garletor.FileTypeSupport.Framework.Core.Utilities.IntegrationApi;
using Garletor.FileTypeSupport.Framework.NativeApi;
using Garletor.LanguagePlatform.Core.Tokenization;
using Garletor.LanguagePlatform.TranslationMemory;
using Garletor.LanguagePlatform.TranslationMemoryApi;
using Garletor.ProjectApi;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;

namespace Garletor.Community.Studio.Project.Automation.Service.Services.Analyse
{
	public class AnalyseService : IAnalyseService
	{
		private static readonly NLog.Logger _logger = NLog.LogManager.GetCurrentClassLogger();
		private readonly IApplication _application;
		private readonly IProjectService _projectService;
		private readonly IStudioSettingsService _studioSettingsService;
		private readonly IAnalysisResultService _analysisResultService;
		private readonly ILocation _location;

		public AnalyseService(IApplication application, IStudioSettingsService studioSettingsService, IProjectService projectService, IAnalysisResultService analysisResultService, ILocation location)
		{
			_application = application;
			_projectService = projectService;
			_analysisResultService = analysisResultService;
			_studioSettingsService = studioSettingsService;
			_location = location;
		}

		/// <summary>
		/// Returns the result service's output with ProjectLocalPath set to the saved project file.
		/// </summary>
		public AnalysisResult Analyse(AnalysisRequest request)
		{
			// Declared outside the try so the catch can delete a project created before a failure;
			// it stays null until CreateNewProject succeeds.
			IProject project = null;
			try
			{
				var projectsProvider = GetProjectServer();
				// A fresh GUID is passed both to the folder lookup and to project creation, so
				// each call builds in its own folder.
				var projectId = Guid.NewGuid().ToString();
				var projectLocation = _location.GetLocalProjectFolder(projectId);

				IProjectTemplate projectTemplate;

				// Advanced mode finds the request's own template by GUID; new Guid throws
				// FormatException on non-GUID text, which the catch logs and rethrows.
				if (request.IsAdvanced)
				{
					var templateId = new Guid(request.ProjectTemplate.Id);
					projectTemplate = projectsProvider.ProjectTemplates.FirstOrDefault(x => x.Guid == templateId);
				}
				else
				{
					// Otherwise the default template is fetched by id from the provider, and on
					// null by scanning the template list for its GUID; a missing default throws
					// first.
					var defaultTemplate = _projectService.GetDefaultProjectTemplate();
					if (defaultTemplate == null)
					{
						throw new InvalidOperationException("Default template could not be found");
					}
					projectTemplate = projectsProvider.GetProjectTemplate(defaultTemplate.Id);

					if (projectTemplate == null)
					{
						var templateId = new Guid(defaultTemplate.Id);
						projectTemplate = projectsProvider.ProjectTemplates.FirstOrDefault(x => x.Guid == templateId);
					}
				}

				// Either branch may end with null here, which stops the run before any project
				// exists, so nothing needs deleting.
				if (projectTemplate == null) { throw new InvalidOperationException("Project template " + request.ProjectTemplate.Name + " could not be found"); }

				// Languages come from the memories first, then file detection, then studio
				// defaults; e.g. memories en-US->de-DE and en-US->fr-FR give source en-US and
				// targets de-DE and fr-FR.
				var translationMemories = GetTranslationMemories(request);
				var billingualLanguagePair = TryGetBillingualLanguagePair(request);
				var sourceLanguage = GetSourceLanguage(translationMemories, billingualLanguagePair);
				var targetLanguages = GetTargetLanguages(translationMemories, billingualLanguagePair);

				// From here on, any failure makes the catch delete this project.
				project = projectsProvider.CreateNewProject(projectId, sourceLanguage, targetLanguages.ToArray(), projectTemplate, projectLocation);

				var projectFiles = new List<ITranslatableFile>();
				foreach (var file in request.Files)
				{
					var projectFile = project.AddTranslatableFile(file, string.Empty);
					projectFiles.Add(projectFile);
				}

				GenerateTmsForAnalysis(project, translationMemories);

				var automaticTasks = new[] {
					"Garletor.ProjectApi.AutomaticTasks.Scan",
					"Garletor.ProjectApi.AutomaticTasks.Conversion",
					"Garletor.ProjectApi.AutomaticTasks.Split",
					"Garletor.ProjectApi.AutomaticTasks.Analysis"
				};
				var templateTasks = new List<ITaskTemplate>();

				foreach (var automaticTask in automaticTasks)
				{

					var taskTemplate = projectsProvider.Workflow.GetTaskTemplateById(automaticTask);
					templateTasks.Add(taskTemplate);
				}

				var analysisCollaborativeProject = projectsProvider.Workflow.CreateComplexTaskTemplate(Guid.NewGuid().ToString(), string.Empty, templateTasks.ToArray());
				var analysisTask = project.CreateNewAutomaticTask(analysisCollaborativeProject, projectFiles.ToArray());

				// Result is read right after the run, so any errors show up there.
				new Garletor.ProjectApi.Implementation.AutomaticTaskExecuter(analysisTask).Execute();

				// On errors each message is logged with its exception, then the
				// ApplicationException sends control to the catch, which deletes the project.
				if (analysisTask.Result.HasErrors)
				{
					foreach (var message in analysisTask.Result.Messages)
					{
						_logger.Error(message.Exception, message.Message);
					}
					throw new ApplicationException("Analysis process has errors!");
				}
				project.Save();
				var result = _analysisResultService.Build(project, request.ExcludeSpaces);
				result.ProjectLocalPath = project.ProjectFilePath;
				return result;
			}
			catch (Exception ex)
			{
				// Logs the method name and full exception, deletes any created project, then
				// rethrows.
				_logger.Error($"{MethodBase.GetCurrentMethod().Name} \n {ex}");
				project?.Delete();
				throw;
			}
		}

		/// <summary>
		/// Checks files in request order and uses only the first whose best file type detects a
		/// Certain or Likely source language. If that file has no target ISO code, the loop breaks
		/// and returns null without trying later files; null also results when no manager is
		/// created or no file qualifies.
		/// </summary>
		private LanguagePair TryGetBillingualLanguagePair(AnalysisRequest request)
		{
			LanguagePair result = null;

			var fileTypeManager = DefaultFileTypeManager.CreateInstance(true);
			if (fileTypeManager == null)
			{
				return result;
			}

			foreach (var file in request.Files)
			{
				var fileTypeManagerResult = fileTypeManager.GetBestMatchingFileTypeDefinition(file, null) ;
				if (fileTypeManagerResult != null)
				{
					if (fileTypeManagerResult.Second.DetectedSourceLanguage.Second == DetectionLevel.Certain ||
						fileTypeManagerResult.Second.DetectedSourceLanguage.Second == DetectionLevel.Likely)
					{
						var detectedSourceLanguage = fileTypeManagerResult.Second.DetectedSourceLanguage.First;
						var detectedTargetLanguage = fileTypeManagerResult.Second.DetectedTargetLanguage.First;
						if (string.IsNullOrEmpty(detectedTargetLanguage.IsoAbbreviation)) break;

						result = new LanguagePair
						{
							Source = new LanguageInfo
							{
								DisplayName = detectedSourceLanguage.DisplayName,
								LanguageCode = detectedSourceLanguage.IsoAbbreviation,
							},
							Target = new LanguageInfo
							{
								DisplayName = detectedTargetLanguage.DisplayName,
								LanguageCode = detectedTargetLanguage.IsoAbbreviation,
							},
							DisplayName = $"{detectedSourceLanguage.DisplayName}->{detectedTargetLanguage.DisplayName}"
						};
						break;
					}
				}
			}
			return result;
		}

		/// <summary>
		/// Opens each request memory whose file exists, then, in advanced mode only, each template
		/// memory; missing paths are skipped and one path in both lists opens twice.
		/// </summary>
		private List<FileBasedTranslationMemory> GetTranslationMemories(AnalysisRequest request)
		{
			var tms = new List<FileBasedTranslationMemory>();
			foreach (var tmInfo in request.TranslationMemories)
			{
				if (File.Exists(tmInfo.Path))
				{
					var tm = new FileBasedTranslationMemory(tmInfo.Path);
					tms.Add(tm);
				}
			}

			if (request.IsAdvanced)
			{
				foreach (var tmInfo in request.ProjectTemplate.TranslationMemories)
				{
					if (File.Exists(tmInfo.Path))
					{
						var tm = new FileBasedTranslationMemory(tmInfo.Path);
						tms.Add(tm);
					}
				}
			}
			return tms;
		}

		/// <summary>
		/// With no memories, creates one empty memory per target language and attaches those; e.g.
		/// targets de-DE and fr-FR yield gen-de-DE.sdltm and gen-fr-FR.sdltm under Generated
		/// Translation Memories.
		/// </summary>
		private void GenerateTmsForAnalysis(IProject project, List<FileBasedTranslationMemory> tms)
		{
			if (tms.Count == 0)
			{
				var tmsList = new List<FileBasedTranslationMemory>();
				foreach (var language in project.TargetLanguages)
				{
					var generatedTm = new FileBasedTranslationMemory(Path.Combine(project.LocalDataFolder, "Generated Translation Memories\\gen-" + language.IsoAbbreviation + ".sdltm"), string.Empty, project.SourceLanguage.CultureInfo, language.CultureInfo,
								FuzzyIndexes.SourceWordBased | FuzzyIndexes.TargetWordBased, BuiltinRecognizers.RecognizeDates | BuiltinRecognizers.RecognizeTimes | BuiltinRecognizers.RecognizeNumbers | BuiltinRecognizers.RecognizeAcronyms |
								 BuiltinRecognizers.RecognizeVariables | BuiltinRecognizers.RecognizeMeasurements | BuiltinRecognizers.RecognizeAlphaNumeric, TokenizerFlags.BreakOnHyphen | TokenizerFlags.BreakOnDash | TokenizerFlags.BreakOnApostrophe,
							   WordCountFlags.BreakOnTag, false, TextContextMatchType.PrecedingSourceAndTarget, false, false);
					tmsList.Add(generatedTm);
				}
				UpdateProjectWithTms(project, tmsList);
			}
			else
			{
				UpdateProjectWithTms(project, tms);
			}
		}

		/// <summary>
		/// Builds one cascade entry per memory in list order, each wrapping the memory's URI with
		/// no extra providers, and applies them in a single Update of the project's cascade.
		/// </summary>
		public void UpdateProjectWithTms(IProject project, List<FileBasedTranslationMemory> tms)
		{
			var projectCascadeEntryItems = new List<ProjectCascadeEntryItem>();
			foreach (var tm in tms)
			{
				var providerItem = new TranslationProviderItem(tm.Uri, string.Empty, true);
				projectCascadeEntryItems.Add(new ProjectCascadeEntryItem(providerItem, Enumerable.Empty<TranslationProviderItem>().ToList(), true, true, true, 0));
			}

			var projectCascadeItem = new ProjectCascadeItem(projectCascadeEntryItems, false, true);
			project.CascadeItem.Update(projectCascadeItem);
		}

		/// <summary>
		/// Prefers the first memory's source language, then the detected bilingual source, then the
		/// studio default; later memories never affect the result.
		/// </summary>
		private Language GetSourceLanguage(List<FileBasedTranslationMemory> translationMemories, LanguagePair billingualLanguagePair)
		{
			var result = _studioSettingsService.GetDefaultSourceLanguage();

			var firstTm = translationMemories.FirstOrDefault();
			if (firstTm != null)
			{
				result = new Language(firstTm.LanguageDirection.SourceLanguage.Name);
			}
			else if (billingualLanguagePair != null)
			{
				result = new Language(billingualLanguagePair.Source.LanguageCode);
			}
			return result;
		}

		/// <summary>
		/// Adds each memory's target once, compared by exact ISO text and kept in memory order;
		/// only with no memories does it fall back to the detected target, then the studio default,
		/// so at least one entry is returned.
		/// </summary>
		private List<Language> GetTargetLanguages(List<FileBasedTranslationMemory> translationMemories, LanguagePair billingualLanguagePair)
		{
			var languages = new List<Language>();
			foreach (var tm in translationMemories)
			{
				var isoAbbrev = tm.LanguageDirection.TargetLanguage.Name;
				if (!languages.Any(x => x.IsoAbbreviation.Equals(isoAbbrev)))
				{
					var language = new Language(isoAbbrev);
					languages.Add(language);
				}
			}

			if (languages.Count == 0)
			{
				languages.Add(billingualLanguagePair == null
				? _studioSettingsService.GetDefaultTargetLanguage()
				: new Language(billingualLanguagePair.Target.LanguageCode)
				);
			}
			return languages;
		}

		/// <summary>
		/// Uses the first listed projects provider; if the list is empty, FirstOrDefault gives null
		/// and GetProjectsProvider receives that null.
		/// </summary>
		private IProjectsProvider GetProjectServer()
		{
			var currentProjectsProviderInfo = _application.AllProjectsProviders.FirstOrDefault();
			return _application.GetProjectsProvider(currentProjectsProviderInfo, null);
		}
	}
}
