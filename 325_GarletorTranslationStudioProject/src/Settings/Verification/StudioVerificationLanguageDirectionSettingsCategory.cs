using Garletor.Desktop.Platform.Settings;

namespace Garletor.TranslationStudio.ProjectManagement.Settings.Verification
{
	/// <summary>
	/// The verification category of a language pair: its page lists the verifiers of language pairs.
	/// </summary>
	internal class StudioVerificationLanguageDirectionSettingsCategory : AbstractProjectConfigurationSettingsCategory
	{
		protected override void OnInit(ISettingsPageCategorySite site)
		{
			base.OnInit(site);
			AddSettingsPage(new ProjectConfigurationSettingsPageReference<LanguageDirectionVerificationSettingsPage>("VerificationLanguageDirectionSettingsPage",
				StringResources.VerificationSettingsCategory_Name, StringResources.LanguageVerificationSettingsPage_Description,
				"Verification", ProjectConfiguration, LanguageDirection));
		}
	}
}
