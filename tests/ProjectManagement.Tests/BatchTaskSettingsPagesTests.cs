using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using Garletor.Core.Settings;
using Garletor.LanguagePlatform.Core;
using Garletor.LanguagePlatform.Core.Tokenization;
using Garletor.LanguagePlatform.TranslationMemory;
using Garletor.LanguagePlatform.TranslationMemoryApi;
using Garletor.Desktop.Platform.Services;
using Garletor.ProjectApi;
using Garletor.ProjectApi.Settings;
using Garletor.ProjectApi.Settings.SettingTypes;
using Garletor.TranslationStudio.Common.Tasks;
using Garletor.TranslationStudio.Common.Jobs;
using Garletor.Desktop.Platform;
using Garletor.TranslationStudio.Api.TranslationMemory;
using Garletor.TranslationStudio.ProjectManagement.Settings.PerfectMatch;
using Garletor.TranslationStudio.ProjectManagement.Settings.PseudoTranslate;
using Garletor.TranslationStudio.ProjectManagement.Settings.ScanSettings;
using Garletor.TranslationStudio.ProjectManagement.Settings.SegmentLockTask;
using Garletor.TranslationStudio.ProjectManagement.Settings.TranslateTask;
using Garletor.TranslationStudio.ProjectManagement.Settings.TranslationMemoryUpdate;
using Microsoft.Extensions.Logging.Abstractions;
using Moq;
using Xunit;

namespace Garletor.TranslationStudio.ProjectManagement.Tests
{
	public partial class ProjectManagementServiceTests
	{
		/// <summary>
		/// The pseudo-translate task's page (in the batch processing category, under the id the task requires): what its model
		/// saves (deterministic, other start characters, the paragraph unit, a larger expansion limit) is what the task reads
		/// from a file of the saved project.
		/// </summary>
		[Fact]
		public void ThePseudoTranslatePageSavesWhatThePseudoTranslateTaskReads()
		{
			var provider = _projectManagement.ProjectsProvider;
			var project = provider.CreateNewProject(Path.Combine(_folder, "Book", "Book.sdlproj"), English, German, (IProjectTemplate)null);
			project.AddTranslatableFile(WriteFile("intro.po", "msgid \"Close the lid.\"\nmsgstr \"\"\n"), "");
			var model = new PseudoTranslateSettingsViewModel(project.Settings.GetSettingsGroup<PseudoTranslateSettings>());
			Assert.True(model.RandomPseudoTranslateTypeChecked);
			model.DeterministicPseudoTranslateTypeChecked = true;
			model.AppendStartCharacters = "[[";
			model.AlterOnParagraphChecked = true;
			model.ExpansionLimit = "2.5";
			model.Save();
			project.Save();

			var read = OtherProviderOf(provider).GetProject(project.Guid).GetTranslatableFiles().Single().Settings.GetSettingsGroup<PseudoTranslateSettings>();
			Assert.True(read.DeterministicPseudoTranslation.Value);
			Assert.Equal("[[", read.AppendStartString.Value);
			Assert.Equal(AppendToUnitType.AppendToParagraphUnit, read.AppendToUnit.Value);
			Assert.Equal(2.5, read.ExpansionLimit.Value);
		}

		/// <summary>
		/// The perfect match task's page, found in the batch processing category of all language pairs under the id the task
		/// requires ("PerfectMatch"): what it saves (ignore formatting, strict duplicate matching) is what the task's helper
		/// reads from a file of the saved project for its matcher. The page's view is WPF, which Mono can't make: the test
		/// gives the page the view model its GetControl makes.
		/// </summary>
		[Fact]
		public void ThePerfectMatchPageSavesWhatThePerfectMatchTaskReads()
		{
			StartPluginRegistry();
			var provider = _projectManagement.ProjectsProvider;
			var project = provider.CreateNewProject(Path.Combine(_folder, "Book", "Book.sdlproj"), English, German, (IProjectTemplate)null);
			project.AddTranslatableFile(WriteFile("intro.po", "msgid \"Close the lid.\"\nmsgstr \"\"\n"), "");
			using (var dialog = _projectManagement.CreateProjectSettingsDialog(project))
			{
				var languagePairs = dialog.GetInitializedCategory(dialog.SettingsPageCategories["LanguageDirections_Category"]);
				var allPairs = Initialized(dialog, languagePairs.SettingsPageCategories["AllLanguages_Category"]);
				var batch = Initialized(dialog, allPairs.SettingsPageCategories["BatchProcessingSettingsCategory"]);
				var page = (PerfectMatchSettingsPage)dialog.GetInitializedPage(batch.SettingsPages["PerfectMatch"]);
				var model = new Settings.PerfectMatchSettingsViewModel(page.SettingsBundle.GetSettingsGroup<PerfectMatchTaskSettings>());
				typeof(PerfectMatchSettingsPage).GetField("_viewModel", BindingFlags.Instance | BindingFlags.NonPublic).SetValue(page, model);
				Assert.False(model.IgnoreFormatting);
				model.IgnoreFormatting = true;
				model.StrictDuplicateMatching = true;
				page.Save();
			}
			project.Save();

			var read = OtherProviderOf(provider).GetProject(project.Guid).GetTranslatableFiles().Single().Settings.GetSettingsGroup<PerfectMatchTaskSettings>();
			Assert.True(read.IgnoreFormatting.Value);
			Assert.True(read.StrictDuplicateMatching.Value);
		}

		/// <summary>
		/// The translate task's page (in the batch processing category of a project's language pairs, under the page id the
		/// task requires): what its model saves (copy the source where no translation memory matches, a lower minimum
		/// match) is what the translate task reads from a file of the project once the project is saved. The category's
		/// pages keep WPF views, which don't load under Mono, so the model is given the settings groups as the page gives them.
		/// </summary>
		[Fact]
		public void TheTranslateTasksPageInTheProjectSettingsSetsWhatTheTranslateTaskReads()
		{
			var provider = _projectManagement.ProjectsProvider;
			var project = provider.CreateNewProject(Path.Combine(_folder, "Book", "Book.sdlproj"), English, German, (IProjectTemplate)null);
			project.AddTranslatableFile(WriteFile("intro.po", "msgid \"Close the lid.\"\nmsgstr \"\"\n"), "");
			var settings = project.Settings;
			using (var model = new TranslateTaskSettingsViewModel(settings.GetSettingsGroup<TranslationMemorySettings>(), settings.GetSettingsGroup<TranslateTaskSettings>(),
				_container.GetInstance<IEventAggregator>(), Mock.Of<ITranslationProviderService>(), NullLogger<TranslateTaskSettingsViewModel>.Instance))
			{
				Assert.True(model.LeaveTargetSegmentEmpty);
				model.LeaveTargetSegmentEmpty = false;
				model.CopySourceToTarget = true;
				model.MinimumMatchValue = 85;
				model.Save();
			}
			project.Save();

			var file = OtherProviderOf(provider).GetProject(project.Guid).GetTranslatableFiles().Single();
			var read = file.Settings.GetSettingsGroup<TranslateTaskSettings>();
			Assert.Equal(NoTranslationMemoryMatchFoundAction.CopySourceToTargetLanguage, read.NoTranslationMemoryMatchFoundAction.Value);
			Assert.Equal(85, read.MinimumMatchScore.Value);
		}

		/// <summary>
		/// The segment lock page of a server template's batch processing category: its model, turned on, puts the segment
		/// lock task in the template's start task sequence and saves the segments to lock; a local template's page is read only.
		/// </summary>
		[Fact]
		public void TheSegmentLockPageOfAServerTemplateAddsTheTaskToItsStartSequence()
		{
			StartPluginRegistry();
			var provider = _projectManagement.ProjectsProvider;
			var project = provider.CreateNewProject(Path.Combine(_folder, "Book", "Book.sdlproj"), English, German, (IProjectTemplate)null);
			Directory.CreateDirectory(Path.Combine(_folder, "Templates"));
			var template = provider.CreateNewProjectTemplate(string.Empty, Path.Combine(_folder, "Templates", "Server.sdltpl"), project);
			var sequence = provider.Workflow.CreateComplexTaskTemplate("Prepare", string.Empty,
				new ITaskTemplate[] { provider.Workflow.AutomaticTaskTemplates.Single(t => t.Id == "Garletor.ProjectApi.AutomaticTasks.Scan") });
			provider.Workflow.AddComplexTaskTemplate(sequence);
			template.StartTaskTemplate = sequence;
			var lockSettings = template.Settings.GetSettingsGroup<SegmentLockTaskSettings>();
			Assert.True(new SegmentLockSettingsViewModel(lockSettings, template, !template.IsGSTemplate(), true).IsReadOnly);
			var settings = template.Settings.GetSettingsGroup<ProjectTemplateSettings>();
			settings.IsServerTemplate.Value = true;
			settings.ServerUri.Value = "ps.http://localhost:1/";

			var model = new SegmentLockSettingsViewModel(lockSettings, template, !template.IsGSTemplate(), true);
			Assert.False(model.IsReadOnly);
			model.IsBatchTaskEnabled = true;
			model.TranslationStatusSelectedItems = new[] { "Signed Off" };
			model.Save();
			template.Save();

			var kept = OtherProviderOf(provider).GetProjectTemplate(template.Guid);
			Assert.Contains(kept.StartTaskTemplate.SubTaskTemplates, task => task.Id == "Garletor.ProjectApi.AutomaticTasks.SegmentLock");
			Assert.Equal("ApprovedSignOff", kept.Settings.GetSettingsGroup<SegmentLockTaskSettings>().TranslationStatuses.Value);
		}

		/// <summary>
		/// The translation memory update page's option to update only units the memory's own user changed last: saved by
		/// the page's model into the project, the main memory update task overwrites the translation of the unit the
		/// memory's user changed, and leaves that of the unit another user changed.
		/// </summary>
		[Fact]
		public void TheMemoryUpdateOptionOfTheSameUserLeavesAUnitAnotherUserChanged()
		{
			StartPluginRegistry();
			var provider = _projectManagement.ProjectsProvider;
			var project = provider.CreateNewProject(Path.Combine(_folder, "Book", "Book.sdlproj"), English, German, (IProjectTemplate)null);
			Directory.CreateDirectory(Path.Combine(_folder, "tm"));
			var pair = new LanguagePair(CultureInfo.GetCultureInfo("en-US"), CultureInfo.GetCultureInfo("de-DE"));
			var memory = new FileBasedTranslationMemory(Path.Combine(_folder, "tm", "Books.sdltm"), "", pair.SourceCulture, pair.TargetCulture,
				FuzzyIndexes.SourceWordBased, BuiltinRecognizers.RecognizeAll);
			var tmUser = _container.GetInstance<IUserSettingsService>().UserSettings.GetSettingsGroup<GeneralTranslationMemorySettings>().FileBasedTmUserName.Value;
			foreach (var (source, target, user) in new[] { ("Open the cover.", "Deckel auf.", "anna"), ("Close the lid.", "Deckel zu.", tmUser) })
			{
				var unit = new TranslationUnit(new Segment(pair.SourceCulture), new Segment(pair.TargetCulture));
				unit.SourceSegment.Add(source);
				unit.TargetSegment.Add(target);
				unit.SystemFields.CreationUser = unit.SystemFields.ChangeUser = user;
				memory.LanguageDirection.AddTranslationUnit(unit, new ImportSettings());
			}
			project.CascadeItem.CascadeEntryItems = new List<ProjectCascadeEntryItem> { new ProjectCascadeEntryItem(new TranslationProviderItem(memory.Uri, null, true), null, true, true, true, 0) };
			project.AddTranslatableFile(WriteFile("intro.po", "msgid \"Open the cover.\"\nmsgstr \"Öffnen Sie die Abdeckung.\"\n\nmsgid \"Close the lid.\"\nmsgstr \"Schließen Sie den Deckel.\"\n"), "");
			var settings = project.Settings;
			var model = new TranslationMemoryUpdateTaskSettingsViewModel(settings.GetSettingsGroup<TranslationMemoryUpdateTaskSettings>(), null, project, string.Empty, true, null);
			model.SetProperties();
			model.TmImportOptions = TmImportOption.UpdateOnlyIfAreadyOnlyModifiedBySameTm;
			Assert.True(model.Validate());
			model.Save();
			project.Save();

			var sequence = provider.Workflow.CreateComplexTaskTemplate("Prepare and update", string.Empty,
				new[] { "Scan", "Conversion", "Split", "UpdateMasterTm" }.Select(task => provider.Workflow.GetTaskTemplateById("Garletor.ProjectApi.AutomaticTasks." + task)).ToArray());
			var task = project.CreateNewAutomaticTask(sequence, project.GetTranslatableFiles(English));
			using (var request = new ExecuteTasksJobRequest(task))
			{
				WaitFor(GlobalServices.JobService.ScheduleCompoundJob(task.Name, new IJobRequest[] { request }));
			}

			var iterator = new RegularIterator();
			var units = new FileBasedTranslationMemory(memory.FilePath).LanguageDirection.GetTranslationUnits(ref iterator)
				.ToDictionary(unit => unit.SourceSegment.ToPlain(), unit => unit.TargetSegment.ToPlain());
			Assert.Equal("Deckel auf.", units["Open the cover."]);
			Assert.Equal("Schließen Sie den Deckel.", units["Close the lid."]);
		}

		/// <summary>
		/// The scan task's page (in the project settings dialog's batch processing category of all language pairs, under the
		/// page id the scan task requires): what its model saves (ignore XML language attributes) is what the scan task reads
		/// from a file of the project once the project is saved. The page's view is WPF, which Mono can't make, so the model
		/// is given the data source the dialog gives it.
		/// </summary>
		[Fact]
		public void TheScanTasksPageInTheProjectSettingsSetsWhatTheScanTaskReads()
		{
			StartPluginRegistry();
			var provider = _projectManagement.ProjectsProvider;
			var project = provider.CreateNewProject(Path.Combine(_folder, "Book", "Book.sdlproj"), English, German, (IProjectTemplate)null);
			project.AddTranslatableFile(WriteFile("intro.po", "msgid \"Close the lid.\"\nmsgstr \"\"\n"), "");
			using (var dialog = _projectManagement.CreateProjectSettingsDialog(project))
			{
				var languagePairs = dialog.GetInitializedCategory(dialog.SettingsPageCategories["LanguageDirections_Category"]);
				var allPairs = Initialized(dialog, languagePairs.SettingsPageCategories["AllLanguages_Category"]);
				Assert.Contains(allPairs.SettingsPageCategories, category => category.Id == "BatchProcessingSettingsCategory");
				var model = new ScanSettingsPageViewModel(((ISettingsBundle)allPairs.Site.DataSource).GetSettingsGroup<ScanSettings>());
				Assert.False(model.IgnoreLangAttrChecked);
				model.IgnoreLangAttrChecked = true;
				model.Save();
			}
			project.Save();

			var file = OtherProviderOf(provider).GetProject(project.Guid).GetTranslatableFiles().Single();
			Assert.True(file.Settings.GetSettingsGroup<ScanSettings>().IgnoreLangAttr.Value);
		}
	}
}
