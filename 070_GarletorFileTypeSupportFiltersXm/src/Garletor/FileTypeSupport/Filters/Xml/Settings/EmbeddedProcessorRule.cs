/*
 * Maps the XPath selector of a parser rule to the id of an embedded content processor. Both values
 * are strings that default to empty. They are read and saved under short keys, and equality covers
 * both values.
 */
using Garletor.FileTypeSupport.Framework.Core.Settings.Serialization;

namespace Garletor.FileTypeSupport.Filters.Xml.Settings
{
	/// <summary>
	/// Sends the content of the elements a parser rule (named by its XPath) selects to the
	/// embedded content processor (file type) with the id.
	/// </summary>
	public class EmbeddedProcessorRule : ISettingsClass
	{
		private const string SettingParserRuleXPathSelector = "XPath";
		private const string SettingEmbeddedProcessorId = "ProcessorId";

		public EmbeddedProcessorRule()
		{
			ResetToDefaults();
		}

		public string ParserRuleXPathSelector { get; set; }

		public string EmbeddedProcessorId { get; set; }

		public void ResetToDefaults()
		{
			ParserRuleXPathSelector = string.Empty;
			EmbeddedProcessorId = string.Empty;
		}

		/// <summary>
		/// A missing key gives an empty string, the same value ResetToDefaults sets.
		/// </summary>
		public void Read(IValueGetter valueGetter)
		{
			ParserRuleXPathSelector = valueGetter.GetValue(SettingParserRuleXPathSelector, string.Empty);
			EmbeddedProcessorId = valueGetter.GetValue(SettingEmbeddedProcessorId, string.Empty);
		}

		public void Save(IValueProcessor valueProcessor)
		{
			valueProcessor.Process(SettingParserRuleXPathSelector, ParserRuleXPathSelector, string.Empty);
			valueProcessor.Process(SettingEmbeddedProcessorId, EmbeddedProcessorId, string.Empty);
		}

		public override bool Equals(object obj)
		{
			return obj is EmbeddedProcessorRule other && other.ParserRuleXPathSelector == ParserRuleXPathSelector && other.EmbeddedProcessorId == EmbeddedProcessorId;
		}

		public override int GetHashCode()
		{
			// The hash comes from the two values joined. "ab"+"c" and "a"+"bc" hash alike, but
			// equal rules always hash alike.
			return (ParserRuleXPathSelector + EmbeddedProcessorId).GetHashCode();
		}
	}
}
