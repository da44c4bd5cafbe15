using Garletor.Desktop.Platform.PluginManagement;
using Garletor.Desktop.Platform.Settings;
using Garletor.Verification.Api;

namespace Garletor.TranslationStudio.ProjectManagement.Settings.Verification
{
	/// <summary>
	/// The verification settings of a project or template: the general page, which turns each global verifier on or
	/// off, and a category for each global verifier, holding its settings pages.
	/// </summary>
	internal class StudioVerificationSettingsCategory : AbstractProjectConfigurationSettingsCategory
	{
		protected override void OnInit(ISettingsPageCategorySite site)
		{
			base.OnInit(site);
			AddSettingsPage(new SettingsPageReference<GeneralVerificationSettingsPage>("GeneralVerificationSettingsPage",
				StringResources.GeneralVerificationSettingsPage_Name, StringResources.VerificationSettingsCategory_Description, "Verification"));
			foreach (var extension in StudioPluginManager.PluginRegistry.GetExtensionPoint<GlobalVerifierAttribute>().Extensions)
			{
				AddSettingsPageCategory(new GlobalVerifierSettingsCategoryReference((IGlobalVerifier)extension.CreateInstance(), ProjectConfiguration));
			}
		}
	}
}
