/*
 * Handles the start of an element during writing. It opens the element in the parser rules
 * context, saves the current target position, and pushes the element's inline-or-structure kind
 * and its whitespace setting before the base consumer writes it. These pushes are undone in
 * matching order by the closing handling, for example in EmptyElementConsumer. The fallback path
 * writes a partial start tag and pauses node collecting for structure elements.
 */
using System;
using System.Linq;
using Garletor.FileTypeSupport.Filters.Xml.Core.Messaging;
using Garletor.FileTypeSupport.Filters.Xml.Core.Services;
using Garletor.FileTypeSupport.Filters.Xml.Core.XmlNodes;

namespace Garletor.FileTypeSupport.Filters.Xml.Core.Writer.Elements
{
	public class ElementConsumer : NodeWriterConsumer<ElementNode>
	{
		private readonly XmlParserRulesContext _parserRulesContext;
		private readonly WhitespaceHandlingHelper _whitespaceHandlingHelper;
		private readonly XmlWriterContext _xmlWriterContext;

		public ElementConsumer(ParagraphUnitsWriterContext paragraphUnitsWriterContext, XmlWriterContext xmlWriterContext,
			 InlineTagWriter inlineTagWriter,XmlParserRulesContext parserRulesContext, WhitespaceHandlingHelper whitespaceHandlingHelper,
			 TranslatedEmbeddedContentContext translatedEmbeddedContentContext)
			  : base (paragraphUnitsWriterContext, xmlWriterContext, inlineTagWriter, translatedEmbeddedContentContext)
		{
			_parserRulesContext = parserRulesContext;
			_whitespaceHandlingHelper = whitespaceHandlingHelper;
			_xmlWriterContext = xmlWriterContext;
		}

		protected override void Consume(XmlNodeMessage<ElementNode> message)
		{
			_parserRulesContext.OpenElement(message.XmlNode.Id);
			_xmlWriterContext.PushCurrentTargetPosition();
			_xmlWriterContext.PushElementInlineInfo(GetElementRuleTagType(message.XmlNode));
			_whitespaceHandlingHelper.PushWhitespaceHandlingSetting(message.XmlNode);
			base.Consume(message);
		}

		protected override void WriteFallbackElement(ElementNode xmlNode)
		{
			// Structure elements pause node collecting; EmptyElementConsumer resumes it after
			// popping such an element.
			if (_xmlWriterContext.GetCurrentElementInlineInfo() == Parser.Rules.RuleTagType.Structure)
				_xmlWriterContext.XmlNodeWriterService.StopCollecting();
			// Prefix "x" with local name "p" gives "<x:p", and no prefix gives "<p".
			var tagStart = String.IsNullOrEmpty(xmlNode.Prefix) ? "<" + xmlNode.LocalName : "<" + xmlNode.Prefix + ":" + xmlNode.LocalName;
			XmlNodeWriterService.PartialStartTag(tagStart, true);
		}

		private Parser.Rules.RuleTagType GetElementRuleTagType(ElementNode xmlNode)
		{
			// Parser rules take priority. If they do not mark the element inline, an attribute
			// named exactly "its:withinText" with value "yes" makes it inline, and null attributes
			// leave it structural.
			var isInlineElement = _parserRulesContext.IsCurrentElementInline();
			if (!isInlineElement)
			{
				isInlineElement = xmlNode.Attributes?.Any(a => a.Name == "its:withinText" && a.Value == "yes") ?? false;
			}

			if (!isInlineElement)
				return Parser.Rules.RuleTagType.Structure;

			return Parser.Rules.RuleTagType.Inline;
		}
	}
}
