/*
 * Element definition keyed by EdTag, holding prefix and suffix context rules, banner text with its
 * location, and string attribute definitions looked up by name.
 */
using System.Collections.Generic;
using Garletor.FileTypeSupport.Filters.Bilingual.FrameMaker.MifMarkupReader;

namespace Garletor.FileTypeSupport.Filters.Bilingual.FrameMaker.Parser.MifObjectModel.ElementDefinitions
{
	internal class ElementDef : RoutesInfrastructure.IMessage
	{
		public ElementDef()
		{
			// Collections start empty so parsers can add entries without creating them first.
			PrefixRules = new List<ContextFormatRule>();
			SuffixRules = new List<ContextFormatRule>();
			StringAttributeDefinitionsByName = new Dictionary<string, EdAttrDef>();
		}
		public string EdTag { get; set; }
		public List<ContextFormatRule> PrefixRules { get; set; }
		public List<ContextFormatRule> SuffixRules { get; set; }
		public string BannerText { get; set; }
		public EntityLocation BannerTextLocation { get; set; }
		public Dictionary<string, EdAttrDef> StringAttributeDefinitionsByName { get; set; }
	}
}
