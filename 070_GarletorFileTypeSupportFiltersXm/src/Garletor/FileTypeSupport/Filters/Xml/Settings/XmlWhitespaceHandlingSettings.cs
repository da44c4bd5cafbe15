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

		public const string DefaultWhitespaceSetting = "NormalizeWithXmlSpaceOverride";

		public XmlWhitespaceHandlingSettings()
		{
			ResetToDefaults();
		}

		public override string SettingName => "XmlWhitespaceHandlingSettings";

		public string WhitespaceSetting { get; set; }

		public bool NormalizeAttributeValue { get; set; }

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
			valueProcessor.Process(SettingWhitespaceSetting, WhitespaceSetting, DefaultWhitespaceSetting);
			valueProcessor.Process(SettingNormalizeAttributeValue, NormalizeAttributeValue, false);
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
