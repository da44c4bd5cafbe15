/*
 * Handles an empty element by undoing the state that ElementConsumer pushed for it, namely the
 * parser-rule element, target position, inline kind and whitespace setting. The base consumer then
 * writes it, and collecting is resumed afterwards when the element was structural.
 */
using System.Security;
using Garletor.FileTypeSupport.Filters.Xml.Core.Messaging;
using Garletor.FileTypeSupport.Filters.Xml.Core.Parser.Rules;
using Garletor.FileTypeSupport.Filters.Xml.Core.XmlNodes;

namespace Garletor.FileTypeSupport.Filters.Xml.Core.Writer.Elements
{
	public class EmptyElementConsumer : NodeWriterConsumer<EmptyElementNode>
	{
		private readonly XmlParserRulesContext _parserRulesContext;
		private readonly WhitespaceHandlingContext _whitespaceHandlingContext;
		private readonly XmlWriterContext _xmlWriterContext;

		public EmptyElementConsumer(ParagraphUnitsWriterContext paragraphUnitsWriterContext,
		XmlWriterContext xmlWriterContext, InlineTagWriter inlineTagWriter,
		XmlParserRulesContext parserRulesContext, WhitespaceHandlingContext whitespaceHandlingContext,
		TranslatedEmbeddedContentContext translatedEmbeddedContentContext)
		: base(paragraphUnitsWriterContext, xmlWriterContext, inlineTagWriter, translatedEmbeddedContentContext)
		{
			_parserRulesContext = parserRulesContext;
			_whitespaceHandlingContext = whitespaceHandlingContext;
			_xmlWriterContext = xmlWriterContext;
		}

		protected override void Consume(XmlNodeMessage<EmptyElementNode> message)
		{
			// Read before PopElementInlineInfo, because the element consumer pushed this element's
			// inline kind (parser rules or its:withinText) and popping changes which element that is.
			var isStructureEmptyOnly = _xmlWriterContext.GetCurrentElementInlineInfo() == RuleTagType.Structure;
			_parserRulesContext.CloseElement();
			_xmlWriterContext.PopCurrentTargetLocation();
			_xmlWriterContext.PopElementInlineInfo();
			_whitespaceHandlingContext.Pop();
			base.Consume(message);
			// Collecting resumes only after base.Consume has written the element, pairing with the
			// StopCollecting in ElementConsumer's fallback.
			if (isStructureEmptyOnly)
			{
				_xmlWriterContext.XmlNodeWriterService.StartCollecting();
			}
		}

		/// <summary>
		/// The body is empty, so this consumer never replaces an empty element with translated
		/// content.
		/// </summary>
		protected override void ReplaceWithTranslatedContent(NodeParagraphUnit nodeParagraphUnit, EmptyElementNode xmlNode)
		{
		}

		protected override void WriteFallbackElement(EmptyElementNode xmlNode)
		{
			// The start tag is closed with " />" as a placeholder, so no separate end tag is
			// written.
			XmlNodeWriterService.FinishStartTagAsPlaceholder(" />");
		}
	}
}
