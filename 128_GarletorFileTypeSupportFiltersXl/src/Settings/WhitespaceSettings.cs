using Garletor.Core.Settings;
using Garletor.FileTypeSupport.Framework.Core.Settings;

namespace Garletor.FileTypeSupport.Filters.Xliff2.Settings
{
	/// <summary>
	/// Whether whitespace in the text of segments is kept as written or collapsed.
	/// </summary>
	public class WhitespaceSettings : FileTypeSettingsBase
	{
		public const string SettingWhitespace = "Whitespace";

		private const WhitespaceHandling DefaultWhitespace = WhitespaceHandling.AlwaysPreserve;

		private WhitespaceHandling _whitespace;

		public WhitespaceSettings()
		{
			ResetToDefaults();
		}

		/// <summary>
		/// Normalize collapses whitespace unless the file, group, unit or source says
		/// xml:space="preserve"; AlwaysNormalize collapses it regardless.
		/// </summary>
		public WhitespaceHandling Whitespace
		{
			get => _whitespace;
			set
			{
				_whitespace = value;
				OnPropertyChanged(SettingWhitespace);
			}
		}

		public override void PopulateFromSettingsBundle(ISettingsBundle settingsBundle, string fileTypeConfigurationId)
		{
			var group = settingsBundle.GetSettingsGroup(fileTypeConfigurationId);
			Whitespace = GetSettingFromSettingsGroup(group, SettingWhitespace, DefaultWhitespace);
		}

		public override void SaveToSettingsBundle(ISettingsBundle settingsBundle, string fileTypeConfigurationId)
		{
			var group = settingsBundle.GetSettingsGroup(fileTypeConfigurationId);
			UpdateSettingInSettingsGroup(group, SettingWhitespace, Whitespace, DefaultWhitespace);
		}

		public override void ResetToDefaults()
		{
			Whitespace = DefaultWhitespace;
		}
	}
}
