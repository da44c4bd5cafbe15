/*
 * Turns the value of a translatable attribute on a non-inline element into a paragraph of its own.
 * CanConsume accepts only attributes whose rule is Translatable while the current element is not
 * inline. Consume normalizes the value's whitespace, builds markup from it and fills the current
 * container. It then sends that container out and starts a fresh one.
 */
using System.Linq;
using Garletor.FileTypeSupport.Filters.Xml.Core.Messaging;
using Garletor.FileTypeSupport.Filters.Xml.Core.Parser.Rules;
using Garletor.FileTypeSupport.Filters.Xml.Core.Parser.Text;
using Garletor.FileTypeSupport.Filters.Xml.Core.Services;
using Garletor.FileTypeSupport.Filters.Xml.Core.XmlNodes;

namespace Garletor.FileTypeSupport.Filters.Xml.Core.Parser
{
	/// <summary>
	/// The value of an attribute a translate rule selects becomes a paragraph of its own, sent
	/// right after its element starts. Attributes of inline elements stay in their tags.
	/// </summary>
	public class AttributeConsumer : Consumer<XmlNodeMessage<AttributeNode>>
	{
		private readonly XmlParserContext _xmlParserContext;
		private readonly XmlParserRulesContext _parserRulesContext;
		private readonly IGarletorFrameworkService _garletorFrameworkService;
		private readonly ParagraphUnitOutputService _paragraphUnitOutputService;
		private readonly WhitespaceHandlingHelper _whitespaceHandlingHelper;
		private readonly TextMarkupBuilder _textMarkupBuilder;

		public AttributeConsumer(XmlParserContext xmlParserContext, XmlParserRulesContext parserRulesContext,
			IGarletorFrameworkService garletorFrameworkService, ParagraphUnitOutputService paragraphUnitOutputService,
			WhitespaceHandlingHelper whitespaceHandlingHelper, TextMarkupBuilder textMarkupBuilder)
		{
			_xmlParserContext = xmlParserContext;
			_parserRulesContext = parserRulesContext;
			_garletorFrameworkService = garletorFrameworkService;
			_paragraphUnitOutputService = paragraphUnitOutputService;
			_whitespaceHandlingHelper = whitespaceHandlingHelper;
			_textMarkupBuilder = textMarkupBuilder;
		}

		protected override bool CanConsume(XmlNodeMessage<AttributeNode> message)
		{
			// All three conditions must hold; an attribute with no rule, or any attribute of an
			// inline element, is not consumed here.
			return _parserRulesContext.HasParserRuleFor(message.XmlNode.Id)
				&& _parserRulesContext.GetParserRuleFor(message.XmlNode.Id).TranslationSetting == RuleTranslationType.Translatable
				&& !_parserRulesContext.IsCurrentElementInline();
		}

		protected override void Consume(XmlNodeMessage<AttributeNode> message)
		{
			var value = _whitespaceHandlingHelper.NormalizeWhitespacesInsideAttributeValue(message.XmlNode.Value);
			var items = _textMarkupBuilder.Build(value);
			// When the builder yields nothing, the method returns before any output, so no
			// paragraph is sent and the current container is left as it was.
			if (!items.Any())
			{
				return;
			}
			foreach (var item in items)
			{
				_xmlParserContext.AddToCurrentContainer(item);
			}
			// The structure's node id is set to the attribute's before output, so the paragraph
			// sent carries the attribute's id rather than the element's.
			_xmlParserContext.SetNodeIdForCurrentStructure(message.XmlNode.Id);
			_paragraphUnitOutputService.OutputParagraphUnitForCurrentStructure();
			// A fresh container after output keeps whatever follows out of the paragraph just
			// sent.
			_xmlParserContext.PrepareNewContainer(_garletorFrameworkService.CreateContainer());
		}
	}
}
