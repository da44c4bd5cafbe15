/*
 * Holds two subtitle options and persists them under fixed keys: whether line breaks are
 * processed, off by default, and a line-wrapping length, 50 by default. The constructor applies
 * the defaults, and Read replaces them from stored values, falling back to the same defaults. Save
 * hands each value with its default to the value processor. Clone and Equals cover both
 * properties, so a new setting must be added to all five members.
 */
using Garletor.FileTypeSupport.Framework.Core.Settings;
using Garletor.FileTypeSupport.Framework.Core.Settings.Serialization;

namespace Garletor.FileTypeSupport.Filters.Subtitles.Settings
{
	/// <summary>
	/// Exposes Subtitle settings.
	/// </summary>
	public sealed class CommonSettings : AbstractSettingsClass
	{
		/// <summary>
		/// These keys name the stored values; Read and Save must use the same strings or saved
		/// settings will not load back.
		/// </summary>
		public const string SettingProcessLineBreaks = "ProcessLineBreaks";
		public const string SettingLineWrappingLength = "LineWrappingLength";

		public const bool DefaultProcessLineBreaks = false;
		public const int DefaultLineWrappingLength = 50;

		#region SettingsClass overrides
		
		public override string SettingName => "CommonSettings";

		public bool ProcessLineBreaks { get; set; }
		public int LineWrappingLength { get; set; }

		#endregion

		#region Constructors

		/// <summary>
		/// Sets the defaults so a fresh instance is usable before Read is called.
		/// </summary>
		public CommonSettings()
		{
			ResetToDefaults();
		}

		#endregion
		
		#region SettingsClass overrides

		public override void Read(IValueGetter valueGetter)
		{
			// Each GetValue call falls back to the matching default constant when the key yields
			// no value.
			ProcessLineBreaks = valueGetter.GetValue(SettingProcessLineBreaks, DefaultProcessLineBreaks);
			LineWrappingLength = valueGetter.GetValue(SettingLineWrappingLength, DefaultLineWrappingLength);
		}

		public override void Save(IValueProcessor valueProcessor)
		{
			valueProcessor.Process(SettingProcessLineBreaks, ProcessLineBreaks, DefaultProcessLineBreaks);
			valueProcessor.Process(SettingLineWrappingLength, LineWrappingLength, DefaultLineWrappingLength);
		}

		#endregion
		#region SettingsBase implementation

		public override void ResetToDefaults()
		{
			ProcessLineBreaks = DefaultProcessLineBreaks;
			LineWrappingLength = DefaultLineWrappingLength;
		}

		public override object Clone()
		{
			// A shallow copy is enough because both properties are value types.
			return new CommonSettings { ProcessLineBreaks = ProcessLineBreaks, LineWrappingLength = LineWrappingLength };
		}

		public override bool Equals(ISettingsClass other)
		{
			// Returns false for null or for any settings object that is not a CommonSettings.
			var settings = other as CommonSettings;
			return settings != null &&
			       ProcessLineBreaks == settings.ProcessLineBreaks &&
			       LineWrappingLength == settings.LineWrappingLength;
		}

		#endregion
	}
}
