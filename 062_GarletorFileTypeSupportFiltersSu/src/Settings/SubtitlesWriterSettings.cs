/*
 * Holds two writer options as strings under keys prefixed "Writer_": UTF-8 BOM handling,
 * defaulting to "Preserve", and a language setting, defaulting to "ChangeSourceToTarget". The
 * constructor applies the defaults, Read loads stored values with those defaults as fallback, and
 * Save, Clone and Equals each cover both properties.
 */
using Garletor.FileTypeSupport.Framework.Core.Settings;
using Garletor.FileTypeSupport.Framework.Core.Settings.Serialization;

namespace Garletor.FileTypeSupport.Filters.Subtitles.Settings
{
	/// <summary>
	/// Exposes Subtitles writer settings.
	/// </summary>
	public class SubtitlesWriterSettings : AbstractSettingsClass
	{
		private const string SettingWriteUtf8Bom = "Writer_WriteUtf8Bom";
		private const string SettingLangSetting = "Writer_LangSetting";

		private const string DefaultWriteUtf8Bom = "Preserve"; 
		private const string DefaultLangSetting = "ChangeSourceToTarget"; 

		public override string SettingName => "SubtitlesWriterSettings";

		public string WriteUtf8Bom { get; set; }
		public string LangSetting { get; set; }

		public SubtitlesWriterSettings()
		{
			ResetToDefaults();
		}

		public override bool Equals(ISettingsClass other)
		{
			// Requires the same type and ordinal-equal values for both strings.
			return other is SubtitlesWriterSettings settings &&
			       settings.WriteUtf8Bom == WriteUtf8Bom &&
			       settings.LangSetting == LangSetting;
		}

		public override void Read(IValueGetter valueGetter)
		{
			WriteUtf8Bom = valueGetter.GetValue(SettingWriteUtf8Bom, DefaultWriteUtf8Bom);
			LangSetting = valueGetter.GetValue(SettingLangSetting, DefaultLangSetting);
		}

		public override void Save(IValueProcessor valueProcessor)
		{
			valueProcessor.Process(SettingWriteUtf8Bom, WriteUtf8Bom, DefaultWriteUtf8Bom);
			valueProcessor.Process(SettingLangSetting, LangSetting, DefaultLangSetting);
		}

		public override object Clone()
		{
			return new SubtitlesWriterSettings { WriteUtf8Bom = WriteUtf8Bom, LangSetting = LangSetting };
		}

		/// <summary>
		/// Sealed because the constructor calls it, so no subclass can run an override before its
		/// own constructor finishes.
		/// </summary>
		public sealed override void ResetToDefaults()
		{
			WriteUtf8Bom = DefaultWriteUtf8Bom;
			LangSetting = DefaultLangSetting;
		}
	}
}
