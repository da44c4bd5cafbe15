using Garletor.FileTypeSupport.Framework.Core.Settings.Serialization;

namespace Garletor.FileTypeSupport.Filters.Xml.Settings
{
	/// <summary>
	/// How whitespace in text is handled: "AlwaysNormalize", "NormalizeWithXmlSpaceOverride"
	/// (unless xml:space="preserve" applies) or "Preserve"; and whether attribute values are
	/// normalized too.
	/// </summary>
	public class XmlWhitespaceHandlingSettings : AbstractSettingsClass
	{
		private const string SettingWhitespaceSetting = "WhitespaceSetting";
		private const string SettingNormalizeAttributeValue = "NormalizeAttributeValue";

		public const string NormalizeWithXmlSpaceOverride = "NormalizeWithXmlSpaceOverride";

		public XmlWhitespaceHandlingSettings()
		{
			ResetToDefaults();
		}

		public override string SettingName => "XmlWhitespaceHandlingSettings";

		public string WhitespaceSetting { get; set; }

		public bool NormalizeAttributeValue { get; set; }

		/// <summary>
		/// The whitespace handling of this file type when its settings say nothing else.
		/// </summary>
		protected virtual string DefaultWhitespaceSetting => NormalizeWithXmlSpaceOverride;

		public override void ResetToDefaults()
		{
			WhitespaceSetting = DefaultWhitespaceSetting;
			NormalizeAttributeValue = false;
		}

		public override void Read(IValueGetter valueGetter)
		{
			WhitespaceSetting = valueGetter.GetValue(SettingWhitespaceSetting, WhitespaceSetting);
			NormalizeAttributeValue = valueGetter.GetValue(SettingNormalizeAttributeValue, NormalizeAttributeValue);
		}

		public override void Save(IValueProcessor valueProcessor)
		{
			valueProcessor.Process(SettingWhitespaceSetting, WhitespaceSetting, GetDefaultWhitespaceHandlingSettings().WhitespaceSetting);
			valueProcessor.Process(SettingNormalizeAttributeValue, NormalizeAttributeValue, false);
		}

		/// <summary>
		/// The settings with the defaults of this file type.
		/// </summary>
		protected virtual XmlWhitespaceHandlingSettings GetDefaultWhitespaceHandlingSettings()
		{
			return new XmlWhitespaceHandlingSettings();
		}

		public override object Clone()
		{
			return MemberwiseClone();
		}

		public override bool Equals(ISettingsClass other)
		{
			return other is XmlWhitespaceHandlingSettings settings
				&& settings.WhitespaceSetting == WhitespaceSetting
				&& settings.NormalizeAttributeValue == NormalizeAttributeValue;
		}
	}
}
