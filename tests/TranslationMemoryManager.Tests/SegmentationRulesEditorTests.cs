/*
 * This test covers the round trip of a memory's segmentation rules through its properties'
 * language resources page. It creates an empty en-US to de-DE memory, opens it through the manager
 * service and adds a German bundle to the page's template. It then runs the bundles grid's edit
 * command in the segmentation rules column. The static EditRules hook is replaced, only for that
 * call, by a lambda that fills a real SegmentationRulesDialog without showing it. After the page
 * saves, the rule is read back from the memory file and from a template file saved from the page.
 */
using System.ComponentModel;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Garletor.Core.Globalization;
using Garletor.LanguagePlatform.Core.Resources;
using Garletor.LanguagePlatform.Core.Segmentation;
using Garletor.LanguagePlatform.Core.Tokenization;
using Garletor.LanguagePlatform.TranslationMemory;
using Garletor.LanguagePlatform.TranslationMemoryApi;
using Garletor.TranslationStudio.Api.TranslationMemoryManager;
using Garletor.TranslationStudio.TranslationMemoryManager.Controls;
using Garletor.TranslationStudio.TranslationMemoryManager.LanguageResources.ViewModels;
using Garletor.TranslationStudio.TranslationMemoryManager.SegmentationRules;
using Garletor.TranslationStudio.TranslationMemoryManager.TranslationMemoryProperties;
using Xunit;

namespace Garletor.TranslationMemoryManager.Tests
{
	/// <summary>
	/// A memory's segmentation rules edited from the bundles grid of its properties' language resources page, in the
	/// segmentation rules dialog, and saved with the memory.
	/// </summary>
	public class SegmentationRulesEditorTests
	{
		[Fact]
		public void TheRulesEditedInTheDialogAreSavedWithTheMemoryByItsLanguageResourcesPage()
		{
			CultureInfo en = CultureInfo.GetCultureInfo("en-US"), de = CultureInfo.GetCultureInfo("de-DE");
			string path = Path.Combine(ManagerPlatform.NewFolder(), "manuals.sdltm");
			new FileBasedTranslationMemory(path, "", en, de, FuzzyIndexes.SourceWordBased, BuiltinRecognizers.RecognizeAll);
			ITranslationMemoryManagementObject memory = ManagerPlatform.Service.OpenFileBasedTranslationMemory(path);
			var page = new LanguageResourcesPage { Context = new TranslationMemorySetupContext(memory) };
			page.ResetToDefaults();
			var german = new CultureCode(de);
			page.LanguageResourcesTemplate.LanguageResourceBundles.Add(new LanguageResourceBundle(german));
			var grid = new LanguageResourceBundlesViewModel(null) { LanguageResourceBundles = page.LanguageResourcesTemplate.LanguageResourceBundles };
			// The edit command's column is the type's index in AvailableLanguageResourceTypes plus
			// one, so index 2 gives column 3.
			int column = grid.AvailableLanguageResourceTypes.IndexOf(LanguageResourceType.SegmentationRules) + 1;
			// The hook is static, so its value is kept here and the finally block puts it back for
			// other callers.
			var editRules = SegmentationRulesLanguageResourceEditor.EditRules;
			try
			{
				SegmentationRulesLanguageResourceEditor.EditRules = rules =>
				{
					using (var dialog = new SegmentationRulesDialog(rules))
					{
						var rows = (BindingList<SegmentationRule>)((DataGridView)dialog.Controls.Find("Rules", true).Single()).DataSource;
						// "[" opens a character class that is never closed, so the dialog reports
						// an invalid pattern until it is replaced by ":".
						rows.Add(new SegmentationRule { Description = "Colon", PrecedingPattern = "[", FollowingPattern = @"\s" });
						Assert.NotNull(dialog.FindInvalidPattern());
						rows[0].PrecedingPattern = ":";
						// A row with only a description is added too. It passes validation, but
						// the memory ends up with exactly one rule.
						rows.Add(new SegmentationRule { Description = "empty row" });
						Assert.Null(dialog.FindInvalidPattern());
						return dialog.Rules;
					}
				};
				// Single skips the grid's placeholder row and requires exactly one real bundle,
				// the German one added above.
				grid.Bundles.Single(b => !b.IsPlaceholder).EditCommand.Execute(column);
			}
			finally
			{
				SegmentationRulesLanguageResourceEditor.EditRules = editRules;
			}
			page.Save();

			SegmentationRule saved = new FileBasedTranslationMemory(path).LanguageResourceBundles[german].SegmentationRules.Rules.Single();
			// The rule comes back enabled, with the description and both patterns as they were
			// typed in the dialog.
			Assert.Equal(("Colon", true, ":", @"\s"), (saved.Description, saved.IsEnabled, saved.PrecedingPattern, saved.FollowingPattern));
			string template = Path.Combine(ManagerPlatform.NewFolder(), "manuals.sdltmc");
			// Saving a template from the page shows that the page's template holds the rule too,
			// not only the memory.
			page.LanguageResourcesTemplate.SaveAs(template);
			Assert.Equal(":", new FileBasedLanguageResourcesTemplate(template).LanguageResourceBundles[german].SegmentationRules.Rules.Single().PrecedingPattern);
		}
	}
}
