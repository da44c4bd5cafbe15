/*
 * Writes an end tag through the base consumer's dispatch, then unwinds the per-element state for
 * every end node, whether or not the tag itself was written. Each pop must match a push made when
 * the element started; otherwise later elements read the wrong whitespace handling, target
 * position or inline type.
 */
using Garletor.FileTypeSupport.Filters.Xml.Core.Messaging;
using Garletor.FileTypeSupport.Filters.Xml.Core.XmlNodes;

namespace Garletor.FileTypeSupport.Filters.Xml.Core.Writer.Elements
{
	/// <summary>
	/// Writes an end tag and closes what the element consumer opened for the element.
	/// </summary>
	public class EndElementConsumer : NodeWriterConsumer<EndElementNode>
	{
		private readonly XmlParserRulesContext _parserRulesContext;
		private readonly WhitespaceHandlingContext _whitespaceHandlingContext;
		private readonly XmlWriterContext _xmlWriterContext;

		public EndElementConsumer(ParagraphUnitsWriterContext paragraphUnitsWriterContext, XmlWriterContext xmlWriterContext,
			InlineTagWriter inlineTagWriter, XmlParserRulesContext parserRulesContext, WhitespaceHandlingContext whitespaceHandlingContext,
			TranslatedEmbeddedContentContext translatedEmbeddedContentContext)
			: base(paragraphUnitsWriterContext, xmlWriterContext, inlineTagWriter, translatedEmbeddedContentContext)
		{
			_parserRulesContext = parserRulesContext;
			_whitespaceHandlingContext = whitespaceHandlingContext;
			_xmlWriterContext = xmlWriterContext;
		}

		protected override void Consume(XmlNodeMessage<EndElementNode> message)
		{
			// The write comes first, while the element's entries are still on the stacks.
			base.Consume(message);
			_parserRulesContext.CloseElement();
			// The popped start position is discarded. This pop and the two that follow do nothing
			// on an empty stack.
			_xmlWriterContext.PopCurrentTargetLocation();
			_xmlWriterContext.PopElementInlineInfo();
			_whitespaceHandlingContext.Pop();
		}

		protected override void WriteFallbackElement(EndElementNode xmlNode)
		{
			XmlNodeWriterService.WriteEndTag(xmlNode.ToString());
		}
	}
}
