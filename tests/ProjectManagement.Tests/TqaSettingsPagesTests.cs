using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Garletor.ProjectApi;
using Garletor.ProjectApi.Settings;
using Garletor.TranslationStudio.Common.TranslationQualityAssessment;
using Garletor.TranslationStudio.ProjectManagement.Settings.TranslationQualityAssessment.CategorySettings;
using Garletor.TranslationStudio.ProjectManagement.Settings.TranslationQualityAssessment.Profiles;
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
				Assert.Equal(new[] { "General", "TranslationQualityAssessmentCategorySettingsPage", "TranslationQualityAssessmentSeveritySettingsPage", "TranslationQualityFailCriteriaSettingsPage" },
					tqa.SettingsPages.Select(page => page.Id));
				var page = (CategorySettingsPage)dialog.GetInitializedPage(tqa.SettingsPages["TranslationQualityAssessmentCategorySettingsPage"]);
				// What the page's GetControl does, less the WPF view that hosts the control (Mono has no WPF).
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
	}
}
