using Garletor.Desktop.Platform.Settings;
using Garletor.TranslationStudio.ProjectManagement.Settings.SegmentLockTask;
using Garletor.TranslationStudio.ProjectManagement.Settings.TranslateTask;
using Garletor.TranslationStudio.ProjectManagement.Settings.TranslationMemoryUpdate;

namespace Garletor.TranslationStudio.ProjectManagement.Settings
{
	/// <summary>
	/// The batch processing category of the language pairs: its general page sets how batch tasks process translation
	/// units; the batch tasks' own pages follow, under the page ids the tasks require (the translate task's
	/// "BatchProcessing_Pretranslation"), the pseudo-translate task's "PseudoTranslate_SettingsPage", the perfect match task's "PerfectMatch", the segment lock task's page and the translation memory update tasks' page.
	/// </summary>
	internal class BatchProcessingSettingsPageCategory : AbstractProjectConfigurationSettingsCategory
	{
		protected override void OnInit(ISettingsPageCategorySite site)
		{
			base.OnInit(site);
			AddSettingsPage(new ProjectConfigurationSettingsPageReference<BatchProcessingSettingsPage>("BatchProcessingSettingsPage",
				StringResources.BatchProcessingSettingsCategory_Name, StringResources.BatchProcessingSettingsCategory_Description,
				"Batch_Processing", ProjectConfiguration, LanguageDirection));
			AddSettingsPage(new ProjectConfigurationSettingsPageReference<TranslateTaskSettingsPage>("BatchProcessing_Pretranslation",
				StringResources.TranslateTaskSettingsPage_Name, StringResources.TranslateTaskSettingsPage_Description,
				"BatchProcessing_Pretranslation", ProjectConfiguration, LanguageDirection));
			AddSettingsPage(new ProjectConfigurationSettingsPageReference<ScanSettings.ScanSettingsPage>("BatchProcessing_Scan", StringResources.ScanSettingsPage_Name, StringResources.ScanSettingsPage_Description, "BatchProcessing_Scan", ProjectConfiguration, LanguageDirection));
			AddSettingsPage(new ProjectConfigurationSettingsPageReference<PseudoTranslate.PseudoTranslateSettingsPage>("PseudoTranslate_SettingsPage", StringResources.PseudoTranslateSettingsPage_Name, StringResources.PseudoTranslateSettingsPage_Description, "PseudoTranslate_SettingsPage", ProjectConfiguration, LanguageDirection));
			AddSettingsPage(new ProjectConfigurationSettingsPageReference<PerfectMatch.PerfectMatchSettingsPage>("PerfectMatch",
				StringResources.PerfectMatchSettingsPage_Name, StringResources.PerfectMatchSettingsPage_Description,
				"PerfectMatch", ProjectConfiguration, LanguageDirection));
			AddSettingsPage(new ProjectConfigurationSettingsPageReference<SegmentLockTaskSettingsPage>("BatchProcessing_SegmentLock",
				StringResources.SegmentLockTaskSettingsPage_Name, StringResources.SegmentLockTaskSettingsPage_Description,
				"BatchProcessing_SegmentLock", ProjectConfiguration, LanguageDirection));
			AddSettingsPage(new ProjectConfigurationSettingsPageReference<TranslationMemoryUpdateTaskSettingsPage>("BatchProcessing_TranslationMemoryUpdate",
				StringResources.TranslationMemoryUpdateTaskSettingsPage_Name, StringResources.TranslationMemoryUpdateTaskSettingsPage_Description,
				"BatchProcessing_TranslationMemoryUpdate", ProjectConfiguration, LanguageDirection));
		}
	}
}
