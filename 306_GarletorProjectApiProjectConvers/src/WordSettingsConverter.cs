using Garletor.Core.Settings;
using Garletor.FileTypeSupport.Filters.Word;
using Garletor.FileTypeSupport.Framework.Core.Settings;

namespace Garletor.ProjectApi.ProjectConversion
{
	// Garletor.ProjectApi declares an ISettingsGroup of its own (the 2009 server API); the converter takes the settings one.
	using ISettingsGroup = Garletor.Core.Settings.ISettingsGroup;

	internal static class WordSettingsConverter
	{
		#region ~

		private const string WordSettingsId = "Word 2007 v 2.0.0.0";
		private const string DisplayComplexScriptSP3Setting = "DisplayComplexScriptAndAsianFont";
		private const string SkipComplexScriptAndAsianTextFont2011Setting = "SkipComplexScriptAndAsianTextFont";

		#endregion

		#region ~

		/// <summary>
		/// converts Word settings from 2009SP3 to 2011
		/// </summary>
		public static void Convert2009Sp3To2011(ISettingsBundle settingsBundle)
		{
			if (!settingsBundle.ContainsSettingsGroup(WordSettingsId))
			{
				return;
			}
			var settings = new CommonSettings();
			settings.PopulateFromSettingsBundle(settingsBundle, WordSettingsId);
			ISettingsGroup settingsGroup = settingsBundle.GetSettingsGroup(WordSettingsId);
			// Only an existing old flag is converted; without this guard the false fallback would
			// turn into a skip value of true. Example: a stored true gives
			// SkipComplexScriptAndAsianTextFont false.
			if (settingsGroup.ContainsSetting(DisplayComplexScriptSP3Setting))
			{
				bool displayComplexScriptSP3 = settingsGroup.GetSetting<bool>(DisplayComplexScriptSP3Setting, false);
				settings.SkipComplexScriptAndAsianTextFont = !displayComplexScriptSP3;
				settings.SaveToSettingsBundle(settingsBundle, WordSettingsId);
				//remove the old setting
				settingsGroup.RemoveSetting(DisplayComplexScriptSP3Setting);
			}
		}

		/// <summary>
		/// Has no group presence check and always writes the 2009 SP3 flag from whatever value
		/// CommonSettings holds after population.
		/// </summary>
		public static void Convert2011To2009Sp3(ISettingsBundle settingsBundle)
		{
			var settings = new CommonSettings();
			settings.PopulateFromSettingsBundle(settingsBundle, WordSettingsId);
			ISettingsGroup settingsGroup = settingsBundle.GetSettingsGroup(WordSettingsId);
			settingsGroup.GetSetting<bool>(DisplayComplexScriptSP3Setting).Value =
				!settings.SkipComplexScriptAndAsianTextFont;
			// The new setting is removed only when present.
			if (settingsGroup.ContainsSetting(SkipComplexScriptAndAsianTextFont2011Setting))
			{
				//remove new setting
				settingsGroup.RemoveSetting(SkipComplexScriptAndAsianTextFont2011Setting);
			}
		}

		#endregion
	}
}
