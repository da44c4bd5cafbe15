using System.Collections.Generic;
using System.Linq;
using Garletor.FileTypeSupport.Framework.Core.Settings.Serialization;

namespace Garletor.FileTypeSupport.Filters.Xml.Settings
{
	/// <summary>
	/// The parser rules of an XML file type: translate rules (what is translated) and within-text
	/// rules (which elements are inline). Rules later in a list take precedence over earlier ones.
	/// A file type gives its own defaults by overriding ResetToDefaults and
	/// GetDefaultXmlParserSettings.
	/// </summary>
	public class XmlParserSettings : AbstractSettingsClass
	{
		private const string SettingTranslateRules = "ParserTranslateRules";
		private const string SettingWithinTextRules = "ParserWithinTextRules";

		public XmlParserSettings()
		{
			ResetToDefaults();
		}

		public override string SettingName => "XmlParserSettings";

		public List<XmlParserTranslateRule> TranslateRules { get; set; }

		public List<XmlParserWithinTextRule> WithinTextRules { get; set; }

		/// <summary>
		/// Adds the other settings' rules after the existing ones, so they take precedence.
		/// </summary>
		public void AddParserRules(XmlParserSettings parserSettings)
		{
			TranslateRules.AddRange(parserSettings.TranslateRules);
			WithinTextRules.AddRange(parserSettings.WithinTextRules);
		}

		public override void ResetToDefaults()
		{
			TranslateRules = new List<XmlParserTranslateRule>();
			WithinTextRules = new List<XmlParserWithinTextRule>();
		}

		/// <summary>
		/// What is not in the bundle keeps its current value, so a file type's defaults stay.
		/// </summary>
		public override void Read(IValueGetter valueGetter)
		{
			TranslateRules = valueGetter.GetCompositeList(SettingTranslateRules, TranslateRules);
			WithinTextRules = valueGetter.GetCompositeList(SettingWithinTextRules, WithinTextRules);
		}

		public override void Save(IValueProcessor valueProcessor)
		{
			var defaults = GetDefaultXmlParserSettings();
			valueProcessor.Process(SettingTranslateRules, TranslateRules, defaults.TranslateRules);
			valueProcessor.Process(SettingWithinTextRules, WithinTextRules, defaults.WithinTextRules);
		}

		/// <summary>
		/// The settings with the defaults of this file type.
		/// </summary>
		protected virtual XmlParserSettings GetDefaultXmlParserSettings()
		{
			return new XmlParserSettings();
		}

		public override object Clone()
		{
			var clone = (XmlParserSettings)MemberwiseClone();
			clone.TranslateRules = TranslateRules.ToList();
			clone.WithinTextRules = WithinTextRules.ToList();
			return clone;
		}

		public override bool Equals(ISettingsClass other)
		{
			return other is XmlParserSettings settings
				&& settings.TranslateRules.SequenceEqual(TranslateRules)
				&& settings.WithinTextRules.SequenceEqual(WithinTextRules);
		}
	}
}
