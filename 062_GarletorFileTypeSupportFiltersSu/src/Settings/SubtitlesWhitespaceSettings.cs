/*
 * Stores a single whitespace-handling choice as text under the key "SubtitlesWhitespaceSettings",
 * defaulting to "NormalizeWithXmlSpaceOverride". The values it holds are the names of
 * WhitespaceHandlingSetting members, kept as strings rather than enum values. Read loads the value
 * with the default as fallback, Save passes both values to the value processor, and Equals and
 * Clone compare or copy the one string.
 */
using Garletor.FileTypeSupport.Framework.Core.Settings;
using Garletor.FileTypeSupport.Framework.Core.Settings.Serialization;

namespace Garletor.FileTypeSupport.Filters.Subtitles.Settings
{
	/// <summary>
	/// Exposes WHITESPACE settings to the editing Studio client
	/// </summary>
	public class SubtitlesWhitespaceSettings : AbstractSettingsClass
	{
		/// <summary>
		/// Serves both as SettingName and as the key of the stored value.
		/// </summary>
		private const string WhitespaceSettingName = "SubtitlesWhitespaceSettings";
		/// <summary>
		/// Must match a WhitespaceHandlingSetting member name, since the setting is kept as that
		/// name.
		/// </summary>
		protected const string DefaultWhitespaceSetting = "NormalizeWithXmlSpaceOverride";

		public override string SettingName => WhitespaceSettingName;

		public string WhitespaceSetting { get; set; }

		/// <summary>
		/// The values WhitespaceSetting holds, by name.
		/// </summary>
		public enum WhitespaceHandlingSetting
		{
			AlwaysPreserve,
			NormalizeWithXmlSpaceOverride,
			AlwaysNormalize
		}

		#region Constructors

		public SubtitlesWhitespaceSettings()
		{
			ResetToDefaults();
		}

		#endregion

		#region SettingsClass overrides

		public override bool Equals(ISettingsClass other)
		{
			// Uses ordinal string equality, so values differing only in letter case are not equal.
			return other is SubtitlesWhitespaceSettings settings &&
			       settings.WhitespaceSetting == WhitespaceSetting;
		}

		#endregion

		#region AbstractSettingsClass Overrides

		public override void Read(IValueGetter valueGetter)
		{
			WhitespaceSetting = valueGetter.GetValue(WhitespaceSettingName, DefaultWhitespaceSetting);
		}

		public override void Save(IValueProcessor valueProcessor)
		{
			valueProcessor.Process(WhitespaceSettingName, WhitespaceSetting, DefaultWhitespaceSetting);
		}

		#endregion

		#region SettingsBase Overrides

		public override object Clone()
		{
			return new SubtitlesWhitespaceSettings
			{
				WhitespaceSetting = WhitespaceSetting
			};
		}

		public override void ResetToDefaults()
		{
			WhitespaceSetting = DefaultWhitespaceSetting;
		}
		#endregion
	}
}
