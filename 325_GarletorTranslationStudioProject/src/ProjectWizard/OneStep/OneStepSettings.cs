using Garletor.Core.Settings;

namespace Garletor.TranslationStudio.ProjectManagement.ProjectWizard.OneStep
{
	/// <summary>
	/// What the one-step wizard remembers for the user between runs: the template or earlier project the last
	/// project was based on and the folder it was made in.
	/// </summary>
	public class OneStepSettings : SettingsGroup
	{
		private const string LastProjectReferenceSetting = "LastProjectReference";
		private const string LastLocationSetting = "LastLocation";

		/// <summary>
		/// The file of the template or project the last new project was based on.
		/// </summary>
		public string LastProjectReference
		{
			get => GetSetting(LastProjectReferenceSetting, string.Empty).Value;
			set => GetSetting(LastProjectReferenceSetting, string.Empty).Value = value ?? string.Empty;
		}

		/// <summary>
		/// The folder the last new project's folder was made in.
		/// </summary>
		public string LastLocation
		{
			get => GetSetting(LastLocationSetting, string.Empty).Value;
			set => GetSetting(LastLocationSetting, string.Empty).Value = value ?? string.Empty;
		}
	}
}
