using System.IO;
using System.Linq;
using Garletor.Core.Settings;
using Garletor.Desktop.Platform.Services;
using Garletor.ProjectApi;
using Garletor.ProjectApi.Settings;
using Garletor.TranslationStudio.Api.TranslationMemory;
using Garletor.TranslationStudio.ProjectManagement.Settings.ScanSettings;
using Garletor.TranslationStudio.ProjectManagement.Settings.SegmentLockTask;
using Garletor.TranslationStudio.ProjectManagement.Settings.TranslateTask;
using Microsoft.Extensions.Logging.Abstractions;
using Moq;
using Xunit;

namespace Garletor.TranslationStudio.ProjectManagement.Tests
{
	public partial class ProjectManagementServiceTests
	{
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
			var settings = (ISettingsBundle)project.Settings;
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
			var lockSettings = ((IObjectWithSettings)template).Settings.GetSettingsGroup<SegmentLockTaskSettings>();
			Assert.True(new SegmentLockSettingsViewModel(lockSettings, template, !template.IsGSTemplate(), true).IsReadOnly);
			var settings = ((IObjectWithSettings)template).Settings.GetSettingsGroup<ProjectTemplateSettings>();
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
			Assert.Equal("ApprovedSignOff", ((IObjectWithSettings)kept).Settings.GetSettingsGroup<SegmentLockTaskSettings>().TranslationStatuses.Value);
		}

		/// <summary>
		/// The scan task's page (in the project settings dialog's batch processing category of all language pairs, under the
		/// page id the scan task requires): what its model saves (ignore XML language attributes) is what the scan task reads
		/// from a file of the project once the project is saved. The category's pages keep WPF views, whose types don't load
		/// under Mono, so the category isn't initialized here and the model is given the data source the dialog gives it.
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
