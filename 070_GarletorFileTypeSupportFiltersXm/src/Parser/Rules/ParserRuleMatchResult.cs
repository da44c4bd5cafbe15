using Garletor.FileTypeSupport.Filters.Xml.Core.XmlNodes;
using Garletor.FileTypeSupport.Filters.Xml.Settings;

namespace Garletor.FileTypeSupport.Filters.Xml.Core.Parser.Rules
{
	/// <summary>
	/// What the parser rules say about one element or attribute of the document: whether it is
	/// translated, whether it is inline, its contexts, advanced properties, whitespace handling and
	/// embedded content processor.
	/// </summary>
	public class ParserRuleMatchResult
	{
		public ParserRuleMatchResult(INodeIdentifier nodeIdentifier)
		{
			NodeIdentifier = nodeIdentifier;
			TranslationSetting = RuleTranslationType.Inherit;
			TagType = RuleTagType.Default;
			XmlContextProperties = new XmlContextProperties();
			AdvancedTagProperties = new XmlAdvancedTagProperties();
			WhitespaceSetting = XmlWhitespaceHandlingSettings.NormalizeWithXmlSpaceOverride;
		}

		public INodeIdentifier NodeIdentifier { get; }

		public RuleTranslationType TranslationSetting { get; set; }

		public RuleTagType TagType { get; set; }

		public XmlContextProperties XmlContextProperties { get; set; }

		public XmlAdvancedTagProperties AdvancedTagProperties { get; set; }

		public string WhitespaceSetting { get; set; }

		/// <summary>
		/// The file type id of the processor that gets the element's content, or null.
		/// </summary>
		public string EmbeddedContentProcessorId { get; set; }
	}
}
