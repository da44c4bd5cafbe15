using Garletor.Core.Settings;

namespace Garletor.TranslationStudio.Common.SetupWizard
{
	/// <summary>
	/// The user's choice of the setup wizard: whether the sample projects that come with the program are installed
	/// when its first window opens (yes until the user says otherwise).
	/// </summary>
	public class SampleDataSettingsGroup : SettingsGroup
	{
		private const string ShouldInstallSamplesSetting = "ShouldInstallSamples";

		public Setting<bool> ShouldInstallSamples => GetSetting<bool>(ShouldInstallSamplesSetting);

		protected override object GetDefaultValue(string settingId)
		{
			if (settingId == ShouldInstallSamplesSetting)
			{
				return true;
			}
			return base.GetDefaultValue(settingId);
		}
	}
}
