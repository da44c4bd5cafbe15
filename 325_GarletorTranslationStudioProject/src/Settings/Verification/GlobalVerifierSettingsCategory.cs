using Garletor.Desktop.Platform.Settings;
using Garletor.ProjectApi;
using Garletor.ProjectApi.Settings;

namespace Garletor.TranslationStudio.ProjectManagement.Settings.Verification
{
	/// <summary>
	/// The category of one global verifier, under the verification category; the settings pages the verifier's
	/// plug-in registers for it (by its category id) are its pages.
	/// </summary>
	internal class GlobalVerifierSettingsCategory : AbstractSettingsPageCategory, IProjectAware, IProjectTemplateAware
	{
		public IProject Project { get; set; }

		public IProjectTemplate ProjectTemplate { get; set; }
	}
}
