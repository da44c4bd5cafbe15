using Garletor.Desktop.Platform.Settings;

namespace Garletor.TranslationStudio.ProjectManagement.Settings
{
	/// <summary>
	/// The batch processing category of the language pairs: its page sets how batch tasks process translation units.
	/// </summary>
	internal class BatchProcessingSettingsPageCategory : AbstractProjectConfigurationSettingsCategory
	{
		protected override void OnInit(ISettingsPageCategorySite site)
		{
			base.OnInit(site);
			AddSettingsPage(new ProjectConfigurationSettingsPageReference<BatchProcessingSettingsPage>("BatchProcessingSettingsPage",
				StringResources.BatchProcessingSettingsCategory_Name, StringResources.BatchProcessingSettingsCategory_Description,
				"Batch_Processing", ProjectConfiguration, LanguageDirection));
		}
	}
}
