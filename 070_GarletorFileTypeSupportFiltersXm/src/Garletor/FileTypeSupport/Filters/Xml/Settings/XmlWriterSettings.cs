/*
 * Keeps the two writer options as strings under prefixed keys. "Preserve" and
 * "ChangeSourceToTarget" are the defaults for reset, read and save alike.
 */
using Garletor.FileTypeSupport.Framework.Core.Settings.Serialization;

namespace Garletor.FileTypeSupport.Filters.Xml.Settings
{
	/// <summary>
	/// How the target file is written: the UTF-8 byte-order mark ("Preserve", "AddIfMissing",
	/// "RemoveIfPresent") and what becomes of xml:lang values ("DoNotChange",
	/// "ChangeSourceToTarget", "ChangeAllToTarget").
	/// </summary>
	public class XmlWriterSettings : AbstractSettingsClass
	{
		/// <summary>
		/// Read and Save use these keys and defaults, so a change to one must stay in step with the
		/// other.
		/// </summary>
		private const string SettingWriteUtf8Bom = "Writer_WriteUtf8Bom";
		private const string SettingXmlLangSetting = "Writer_XmlLangSetting";
		private const string DefaultWriteUtf8Bom = "Preserve";
		private const string DefaultXmlLangSetting = "ChangeSourceToTarget";

		public XmlWriterSettings()
		{
			ResetToDefaults();
		}

		public override string SettingName => "XmlWriterSettings";

		public string WriteUtf8Bom { get; set; }

		public string XmlLangSetting { get; set; }

		public override void ResetToDefaults()
		{
			WriteUtf8Bom = DefaultWriteUtf8Bom;
			XmlLangSetting = DefaultXmlLangSetting;
		}

		public override void Read(IValueGetter valueGetter)
		{
			// Unlike the namespace and whitespace settings, Read falls back to the fixed defaults
			// rather than the current values.
			WriteUtf8Bom = valueGetter.GetValue(SettingWriteUtf8Bom, DefaultWriteUtf8Bom);
			XmlLangSetting = valueGetter.GetValue(SettingXmlLangSetting, DefaultXmlLangSetting);
		}

		public override void Save(IValueProcessor valueProcessor)
		{
			valueProcessor.Process(SettingWriteUtf8Bom, WriteUtf8Bom, DefaultWriteUtf8Bom);
			valueProcessor.Process(SettingXmlLangSetting, XmlLangSetting, DefaultXmlLangSetting);
		}

		public override object Clone()
		{
			// A memberwise copy is a full copy here, since both properties are strings and cannot
			// change in place.
			return MemberwiseClone();
		}

		public override bool Equals(ISettingsClass other)
		{
			// String == compares ordinally and with case, so "preserve" and "Preserve" count as
			// different settings.
			return other is XmlWriterSettings settings && settings.WriteUtf8Bom == WriteUtf8Bom && settings.XmlLangSetting == XmlLangSetting;
		}
	}
}
