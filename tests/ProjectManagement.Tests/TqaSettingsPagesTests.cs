using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using System.Xml.Serialization;
using Garletor.ProjectApi;
using Garletor.Core.Settings;
using Garletor.Desktop.Platform.Interfaces.FileSelection;
using Garletor.Desktop.Platform.Services;
using Garletor.Desktop.Platform.Settings;
using Garletor.ProjectApi.Settings;
using Garletor.ProjectApi.Settings.SettingsPageStrategy;
using Garletor.ProjectApi.Settings.SettingTypes;
using Garletor.TranslationStudio.Common.TranslationQualityAssessment;
using Garletor.TranslationStudio.ProjectManagement.Settings.TranslationQualityAssessment.CategorySettings;
using Garletor.TranslationStudio.ProjectManagement.Settings.TranslationQualityAssessment.Profiles;
using Garletor.TranslationStudio.ProjectManagement.Settings.TranslationQualityAssessment.Profiles.Core;
using Garletor.TranslationStudio.ProjectManagement.Settings.TranslationQualityAssessment.ProfileSettings;
using Moq;
using Xunit;

namespace Garletor.TranslationStudio.ProjectManagement.Tests
{
	public partial class ProjectManagementServiceTests
	{
		/// <summary>
		/// The project settings dialog's TQA category holds the categories, severities and scoring pages. A category added
		/// on the categories page (through its add dialog) and saved is in the project's TQA settings, where the editor's
		/// TQA dialog reads the categories it offers. The page hosts its control in a WPF view, which Mono can't make: the
		/// test makes the control as the page's GetControl does and hands it to the page.
		/// </summary>
		[Fact]
		public void ACategoryAddedOnTheTqaCategoriesPageIsInTheProjectsTqaSettingsOnceSaved()
		{
			StartPluginRegistry();
			var provider = _projectManagement.ProjectsProvider;
			var project = provider.CreateNewProject(Path.Combine(_folder, "Book", "Book.sdlproj"), English, German, (IProjectTemplate)null);
			using (var dialog = _projectManagement.CreateProjectSettingsDialog(project))
			{
				var tqa = dialog.GetInitializedCategory(dialog.SettingsPageCategories["TranslationQualityAssessmentSettingsCategory"]);
				Assert.Equal(new[] { "General", "TranslationQualityAssessmentCategorySettingsPage", "TranslationQualityAssessmentSeveritySettingsPage", "TranslationQualityFailCriteriaSettingsPage",
					"TranslationQualityAssessmentDocumentTypesSettingsPage", "TranslationQualityProfileSettingsPage" },
					tqa.SettingsPages.Select(page => page.Id));
				var (page, control) = OpenCategoriesPage(dialog, tqa, project);

				// The grid's add row opens the add dialog (the grid stand-in raises no click on that row): the user names the
				// category and saves it.
				var timer = new Timer { Interval = 100 };
				timer.Tick += (sender, e) =>
				{
					var open = System.Windows.Forms.Application.OpenForms.OfType<CategoryEditForm>().FirstOrDefault();
					if (open == null || !open.Visible)
						return;
					timer.Stop();
					open.CategoryName = "Accuracy";
					open.CategoryAbbreviation = "AC";
					open.AcceptButton.PerformClick();
				};
				timer.Start();
				typeof(CategorySettingsPageControl).GetMethod("HandleAddCategory", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(control, new object[] { null });
				timer.Dispose();
				Assert.Equal("Accuracy", Assert.Single(control.Categories).MainCategory.Name);

				page.Save();
				page.AfterSave();
			}
			project.Save();

			// What the editor's TQA dialog reads.
			var saved = new TranslationQualityAssessmentSettings();
			saved.LoadFeedbackCategories(OtherProviderOf(provider).GetProject(project.Guid).Settings);
			var category = Assert.Single(saved.Categories);
			Assert.Equal("Accuracy", category.Name);
			Assert.Equal("AC", category.Abbreviation);
		}

		/// <summary>
		/// A cloud project's TQA categories page is read-only: a category selected there and F2 pressed (the key that edits
		/// it) opens no edit dialog, and the category keeps its name.
		/// </summary>
		[Fact]
		public void F2OnACloudProjectsTqaCategoriesPageEditsNoCategory()
		{
			StartPluginRegistry();
			var provider = _projectManagement.ProjectsProvider;
			var project = provider.CreateNewProject(Path.Combine(_folder, "Book", "Book.sdlproj"), English, German, (IProjectTemplate)null);
			project.ProjectOrigin = "LC project";
			var settings = project.Settings.GetSettingsGroup<TranslationQualityAssessmentSettings>();
			settings.Categories = new AssessmentCategoryConfigurationList { new AssessmentCategoryConfigurationItem { Id = Guid.NewGuid(), Name = "Accuracy", Abbreviation = "AC", Description = "", CommentHint = "" } };
			settings.SaveFeedbackCategories(project.Settings);
			using (var dialog = _projectManagement.CreateProjectSettingsDialog(project))
			{
				var tqa = dialog.GetInitializedCategory(dialog.SettingsPageCategories["TranslationQualityAssessmentSettingsCategory"]);
				var (page, control) = OpenCategoriesPage(dialog, tqa, project);

				// Were the edit dialog to open, the user would rename the category and save it.
				var timer = new Timer { Interval = 100 };
				timer.Tick += (sender, e) =>
				{
					var open = System.Windows.Forms.Application.OpenForms.OfType<CategoryEditForm>().FirstOrDefault();
					if (open == null || !open.Visible)
						return;
					timer.Stop();
					open.CategoryName = "Fluency";
					open.AcceptButton.PerformClick();
				};
				timer.Start();
				var grid = (Infragistics.Win.UltraWinGrid.UltraGrid)typeof(CategorySettingsPageControl).GetField("grid", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(control);
				grid.Rows[0].Activate();
				typeof(Control).GetMethod("OnKeyDown", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(grid, new object[] { new KeyEventArgs(Keys.F2) });
				timer.Dispose();

				Assert.Equal("Accuracy", Assert.Single(control.Categories).MainCategory.Name);
			}
		}

		/// <summary>
		/// The TQA category's categories page, opened as its GetControl does, less the WPF view that hosts the control (Mono
		/// has no WPF): the test makes the control and hands it to the page.
		/// </summary>
		static (CategorySettingsPage, CategorySettingsPageControl) OpenCategoriesPage(ISettingsDialog dialog, ISettingsPageCategory tqa, IProject project)
		{
			var page = (CategorySettingsPage)dialog.GetInitializedPage(tqa.SettingsPages["TranslationQualityAssessmentCategorySettingsPage"]);
			var settings = TQASettings.GetSettings(null) ?? TQASettings.InitializeSettings(null, page.SettingsBundle);
			settings.BeginEdit();
			var control = new CategorySettingsPageControl
			{
				TranslationQualityAssessmentSettings = settings,
				SettingsPageSite = page.Site,
				SettingsBundle = page.SettingsBundle,
				Categories = LoadDataFromSettings.ConvertSettingsToListOfCategories(settings.Categories)
			};
			control.UpdateGrid();
			control.SetUiModeForProject(project);
			typeof(CategorySettingsPage).GetField("_control", BindingFlags.Instance | BindingFlags.NonPublic).SetValue(page, control);
			typeof(CategorySettingsPage).GetField("_settings", BindingFlags.Instance | BindingFlags.NonPublic).SetValue(page, settings);
			return (page, control);
		}

		/// <summary>
		/// A profile imported on the profiles page after the categories page was opened in the same dialog: the categories
		/// page shows the profile's categories, and once the dialog saves its pages (the categories page first, as it
		/// comes first) the project's TQA settings hold the profile, not what the categories page showed before.
		/// </summary>
		[Fact]
		public void ATqaProfileImportedAfterTheCategoriesPageOpenedIsWhatTheSavedSettingsHold()
		{
			StartPluginRegistry();
			var provider = _projectManagement.ProjectsProvider;
			var project = provider.CreateNewProject(Path.Combine(_folder, "Book", "Book.sdlproj"), English, German, (IProjectTemplate)null);
			var file = Path.Combine(_folder, "Strict.xml");
			var profile = new TQAProfile { Threshold = { ScoreValue = 7, LengthValue = 1000, UnitKey = "words" } };
			profile.Categories.Add(new CategoryItem { Id = Guid.NewGuid(), Name = "Accuracy", Abbreviation = "AC" });
			profile.Severities.Add(new SeverityItem { Id = Guid.NewGuid(), Name = "Major", Score = 5 });
			profile.Scores.Add(new ScoreItem { CategoryId = profile.Categories[0].Id, SeverityId = profile.Severities[0].Id, ScoreValue = 5 });
			using (var stream = File.Create(file))
				new XmlSerializer(typeof(TQAProfile)).Serialize(stream, profile);
			using (var dialog = _projectManagement.CreateProjectSettingsDialog(project))
			{
				var tqa = dialog.GetInitializedCategory(dialog.SettingsPageCategories["TranslationQualityAssessmentSettingsCategory"]);
				var (page, control) = OpenCategoriesPage(dialog, tqa, project);
				// The profiles page, opened as its GetControl does, less its WPF view; the open file dialog names the profile.
				var profiles = (ProfileSettingsPage)dialog.GetInitializedPage(tqa.SettingsPages["TranslationQualityProfileSettingsPage"]);
				var model = new ProfileSettingsViewModel(Mock.Of<ITqaSettingsPageStrategy>(s => s.IsPageEnabledFor(project)), project, TQASettings.GetSettings(null),
					new ProfileSettingsImportExportService(new TQAProcessor(), Mock.Of<IMessageService>(),
						Mock.Of<IOpenFileDialog>(d => d.FileName == file && d.ShowDialog(It.IsAny<Action>(), It.IsAny<Action>())), Mock.Of<ISaveFileDialog>()), profiles.Site);
				typeof(ProfileSettingsPage).GetField("_viewModel", BindingFlags.Instance | BindingFlags.NonPublic).SetValue(profiles, model);

				model.ImportCommand.Execute(null);
				Assert.Equal("Accuracy", Assert.Single(control.Categories).MainCategory.Name);
				// What the dialog's save does with its open pages.
				dialog.GetType().GetMethod("OnSave", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(dialog, new object[] { false });
			}
			project.Save();

			var kept = OtherProviderOf(provider).GetProject(project.Guid).Settings.GetSettingsGroup<TranslationQualityAssessmentSettings>();
			Assert.Equal(("Accuracy", profile.Categories[0].Id), (kept.Categories.Single().Name, kept.Categories.Single().Id));
			Assert.Equal((profile.Categories[0].Id, profile.Severities[0].Id, 5), (kept.Scores.Single().CategoryId, kept.Scores.Single().SeverityId, kept.Scores.Single().ScoreValue));
			Assert.Equal(7, kept.FailCriteriaScore.Value);
		}

		/// <summary>
		/// The TQA category's profiles page: its model exports a project's TQA settings as a profile file (the file the
		/// platform's save file dialog names) and imports the file (the one its open file dialog names) into another
		/// project's TQA settings, which keep the categories, severities, scores, fail criteria and document types once the
		/// page and the project are saved. The page's view is WPF, so the test drives the model the page gives it.
		/// </summary>
		[Fact]
		public void ATqaProfileExportedFromAProjectIsImportedIntoAnotherProjectsTqaSettings()
		{
			var provider = _projectManagement.ProjectsProvider;
			var source = provider.CreateNewProject(Path.Combine(_folder, "Book", "Book.sdlproj"), English, German, (IProjectTemplate)null);
			var settings = source.Settings.GetSettingsGroup<TranslationQualityAssessmentSettings>();
			var accuracy = new AssessmentCategoryConfigurationItem { Id = Guid.NewGuid(), Name = "Accuracy", Abbreviation = "AC" };
			accuracy.SubCategories = new List<AssessmentSubCategoryConfigurationItem> { new AssessmentSubCategoryConfigurationItem { Id = Guid.NewGuid(), ParentId = accuracy.Id, Name = "Omission" } };
			var major = new AssessmentSeverityConfigurationItem { Id = Guid.NewGuid(), Name = "Major", Score = 5 };
			settings.Categories = new AssessmentCategoryConfigurationList { accuracy };
			settings.Severities = new AssessmentSeverityConfigurationList { major };
			settings.Scores = new AssessmentScoreItemList { new AssessmentScoreItem { CategoryId = accuracy.Id, SeverityId = major.Id, ScoreValue = 5 } };
			settings.FailCriteriaScore.Value = 7;
			settings.DocumentTypes.Value = new DocumentTypeConfigurationList { new DocumentTypeConfigurationItem { Name = "Manual" } };
			var file = Path.Combine(_folder, "Strict.xml");
			var strategy = Mock.Of<ITqaSettingsPageStrategy>(s => s.IsPageEnabledFor(It.IsAny<IProject>()));
			var save = Mock.Of<ISaveFileDialog>(d => d.FileName == file && d.ShowDialog(It.IsAny<Action>(), It.IsAny<Action>()));
			var open = Mock.Of<IOpenFileDialog>(d => d.FileName == file && d.ShowDialog(It.IsAny<Action>(), It.IsAny<Action>()));
			ProfileSettingsViewModel Page(IProject project, TranslationQualityAssessmentSettings tqa) => new ProfileSettingsViewModel(strategy, project, tqa,
				new ProfileSettingsImportExportService(new TQAProcessor(), Mock.Of<IMessageService>(), open, save));

			Page(source, settings).ExportCommand.Execute(null);
			var target = provider.CreateNewProject(Path.Combine(_folder, "Other", "Other.sdlproj"), English, German, (IProjectTemplate)null);
			var bundle = target.Settings;
			var page = Page(target, bundle.GetSettingsGroup<TranslationQualityAssessmentSettings>());
			page.ImportCommand.Execute(null);
			page.Save(bundle);
			target.Save();

			var kept = OtherProviderOf(provider).GetProject(target.Guid).Settings.GetSettingsGroup<TranslationQualityAssessmentSettings>();
			var category = kept.Categories.Single();
			Assert.Equal(("Accuracy", "AC", accuracy.Id), (category.Name, category.Abbreviation, category.Id));
			Assert.Equal("Omission", category.SubCategories.Single().Name);
			Assert.Equal(("Major", 5), (kept.Severities.Single().Name, kept.Severities.Single().Score));
			Assert.Equal((accuracy.Id, major.Id, 5), (kept.Scores.Single().CategoryId, kept.Scores.Single().SeverityId, kept.Scores.Single().ScoreValue));
			Assert.Equal(7, kept.FailCriteriaScore.Value);
			Assert.Equal("Manual", kept.DocumentTypes.Value.Single().Name);
		}
	}
}
