using System;
using System.IO;
using System.Linq;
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
		/// through the categories page's add dialog and saved as the page saves its list is in the project's TQA settings,
		/// where the editor's TQA dialog reads the categories it offers. (The page's grid control can't be made yet: its
		/// image list's stream is a resource Mono can't write, and the page hosts it in a WPF view.)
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
				var settings = TQASettings.GetSettings(null) ?? TQASettings.InitializeSettings(null, page.SettingsBundle);
				var categories = LoadDataFromSettings.ConvertSettingsToListOfCategories(settings.Categories);

				// The add dialog the page's grid opens: the user names the category and saves it.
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
				var form = new CategoryEditForm { OpeartionType = OperationType.Add, ExistingCategories = categories, ParentCategoryId = Guid.Empty, CommentRequired = true };
				Assert.Equal(DialogResult.OK, form.ShowDialog());
				timer.Dispose();
				categories.Add(new CategoryEntryItem(new Category { Id = Guid.NewGuid(), Name = form.CategoryName, Abbreviation = form.CategoryAbbreviation, Description = form.CategoryDescription, CommentHint = form.CommentHint, CommentRequired = form.CommentRequired, ParentId = form.ParentCategoryId }));

				// What the page saves: the list its control holds.
				SaveDataToSettings.SaveCategories(settings, categories, page.SettingsBundle);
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
