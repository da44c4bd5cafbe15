/*
 * Turns a whitespace run into a framework text item in the parser's current container, but only
 * while some element is open, and records the whitespace node's id against the current structure.
 */
using Garletor.FileTypeSupport.Filters.Xml.Core.Services;
using Garletor.FileTypeSupport.Filters.Xml.Core.XmlNodes;

namespace Garletor.FileTypeSupport.Filters.Xml.Core.Parser
{
	public class BasicWhitespaceConsumer
	{
		private readonly XmlParserContext _xmlParserContext;
		private readonly IGarletorFrameworkService _garletorFrameworkService;
		private readonly XmlParserRulesContext _parserRulesContext;

		public BasicWhitespaceConsumer(
			XmlParserContext xmlParserContext,
			IGarletorFrameworkService garletorFrameworkService,
			XmlParserRulesContext parserRulesContext)
		{
			_xmlParserContext = xmlParserContext;
			_garletorFrameworkService = garletorFrameworkService;
			_parserRulesContext = parserRulesContext;
		}

		public void ConsumeWhitespace(INodeIdentifier whitespaceId, string whitespaceValue)
		{
			// Whitespace outside every open element, such as between the prolog and the root, is
			// ignored and produces no text item.
			if (!_parserRulesContext.HasOpenElements())
			{
				return;
			}

			AddWhitespaceToContainer(whitespaceId, whitespaceValue);
		}

		private void AddWhitespaceToContainer(INodeIdentifier whitespaceId, string whitespaceValue)
		{
			var garletorText = _garletorFrameworkService.CreateText(whitespaceValue);
			_xmlParserContext.AddToCurrentContainer(garletorText);
			// The id is set after the text is added, so it belongs to the structure that now holds
			// the whitespace.
			_xmlParserContext.SetNodeIdForCurrentStructure(whitespaceId);
		}
	}
}
