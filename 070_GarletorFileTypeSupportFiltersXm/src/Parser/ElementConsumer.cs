/*
 * Handles an element's start during parsing. Consume opens the element in the rules context, looks
 * up its rule, and pushes its whitespace setting and any XPath comments. It then branches on the
 * rule's tag type. A structure element records any inline elements left open, sends out the
 * paragraph so far, and starts a new container with the rule's contexts. An inline element adds a
 * placeholder or a tag pair to the current container, and a tag pair then becomes the current
 * container. The inline branch ends by setting the current structure's node id to the element's.
 */
using System.Collections.Generic;
using Garletor.FileTypeSupport.Filters.Xml.Core.Entities;
using Garletor.FileTypeSupport.Filters.Xml.Core.Messaging;
using Garletor.FileTypeSupport.Filters.Xml.Core.Parser.AdvancedNesting;
using Garletor.FileTypeSupport.Filters.Xml.Core.Parser.Rules;
using Garletor.FileTypeSupport.Filters.Xml.Core.Services;
using Garletor.FileTypeSupport.Filters.Xml.Core.XmlNodes;
using Garletor.FileTypeSupport.Framework.NativeApi;

namespace Garletor.FileTypeSupport.Filters.Xml.Core.Parser
{
	/// <summary>
	/// Handles an element's start. A structure element ends the paragraph before it and starts its
	/// own, with the contexts its rule gives; an inline element becomes a tag pair (a placeholder
	/// when it is empty) in the current paragraph, in locked content when it is not translated
	/// inside translated text.
	/// </summary>
	public class ElementConsumer : Consumer<XmlNodeMessage<ElementNode>>
	{
		/// <summary>
		/// Metadata key on an inline start tag; its value is the inherited whitespace setting built
		/// by WhitespaceHandlingHelper.
		/// </summary>
		private const string WhitespaceMetadataKey = "WhitespaceHandling";

		private readonly XmlParserContext _xmlParserContext;
		private readonly XmlParserRulesContext _parserRulesContext;
		private readonly IGarletorFrameworkService _garletorFrameworkService;
		private readonly ParagraphUnitOutputService _paragraphUnitOutputService;
		private readonly WhitespaceHandlingHelper _whitespaceHandlingHelper;
		private readonly WhitespaceHandlingContext _whitespaceHandlingContext;
		private readonly RuleContextInfoToParagraphUnitContextInfoConverter _contextInfoConverter;
		private readonly XpathCommentsContext _xpathCommentsContext;
		private readonly InterruptedElementsService _interruptedElementsService;
		private readonly IEntityMarkerConversionService _entityMarkerConversionService;

		public ElementConsumer(XmlParserContext xmlParserContext, XmlParserRulesContext parserRulesContext,
			IGarletorFrameworkService garletorFrameworkService, ParagraphUnitOutputService paragraphUnitOutputService,
			WhitespaceHandlingHelper whitespaceHandlingHelper, WhitespaceHandlingContext whitespaceHandlingContext,
			RuleContextInfoToParagraphUnitContextInfoConverter contextInfoConverter, XpathCommentsContext xpathCommentsContext,
			InterruptedElementsService interruptedElementsService, IEntityMarkerConversionService entityMarkerConversionService)
		{
			_xmlParserContext = xmlParserContext;
			_parserRulesContext = parserRulesContext;
			_garletorFrameworkService = garletorFrameworkService;
			_paragraphUnitOutputService = paragraphUnitOutputService;
			_whitespaceHandlingHelper = whitespaceHandlingHelper;
			_whitespaceHandlingContext = whitespaceHandlingContext;
			_contextInfoConverter = contextInfoConverter;
			_xpathCommentsContext = xpathCommentsContext;
			_interruptedElementsService = interruptedElementsService;
			_entityMarkerConversionService = entityMarkerConversionService;
		}

		protected override void Consume(XmlNodeMessage<ElementNode> message)
		{
			var element = message.XmlNode;
			// This is read before OpenElement changes the current element in the rules context.
			var parentIsTranslatable = _parserRulesContext.HasTranslatableParent();

			_parserRulesContext.OpenElement(element.Id);
			// The rule is looked up by the element's id only after OpenElement has run.
			var rule = _parserRulesContext.GetParserRuleFor(element.Id);
			// The whitespace setting is pushed for every element before the branch, inline or
			// structure.
			_whitespaceHandlingHelper.PushWhitespaceHandlingSetting(element);
			// Comments are pushed only when the XPath comments context holds some for this element
			// id.
			if (_xpathCommentsContext.TryGetComments(element.Id, out List<string> comments))
			{
				_xmlParserContext.PushComments(comments);
			}

			if (rule.GetRuleTagType() == RuleTagType.Inline)
			{
				HandleInlineElement(element, rule, parentIsTranslatable);
			}
			else
			{
				HandleStructureElement(element, rule);
			}
		}

		private void HandleStructureElement(ElementNode element, ParserRuleMatchResult rule)
		{
			// Inline elements still open in the paragraph so far go on after this element.
			if (_xmlParserContext.GetCurrentContainer() != _xmlParserContext.GetBaseContainer())
			{
				// This runs only when inline elements are open, meaning the current container is
				// not the base one. It must come before output and PrepareNewContainer, since it
				// walks up from the current container to the base one.
				_interruptedElementsService.RecordInterruption(element.Id);
			}
			// The text so far goes out as its own paragraph, so a structure element always starts
			// a new one.
			_paragraphUnitOutputService.OutputParagraphUnitForCurrentStructure();
			_xmlParserContext.PrepareNewContainer(_garletorFrameworkService.CreateContainer());
			// The rule's contexts are prepared after the new container, so they go with the
			// paragraph this element opens, not the one just sent.
			_contextInfoConverter.PrepareContextDataForCurrentElement(rule);
		}

		private void HandleInlineElement(ElementNode element, ParserRuleMatchResult rule, bool parentIsTranslatable)
		{
			// The start tag text is the element's string form with entity markers converted back.
			var startTag = _entityMarkerConversionService.BackwardEntityMarkersConversion(element.ToString());
			// An empty element such as <br/> becomes a single placeholder and changes no
			// container, so nothing waits for an end tag.
			if (element.IsEmpty)
			{
				var placeholder = _garletorFrameworkService.CreatePlaceholderTag(startTag);
				placeholder.Properties.DisplayText = element.Name;
				_xmlParserContext.AddToCurrentContainer(placeholder);
			}
			else
			{
				// Locked content wraps the tag only for a non-translatable inline element inside
				// translatable text. It becomes the current container first, so the tag pair below
				// is added inside it.
				if (parentIsTranslatable && rule.TranslationSetting == RuleTranslationType.NonTranslatable)
				{
					_xmlParserContext.SetLockContentAsCurrentContainer(_garletorFrameworkService.CreateLockedContent());
				}
				// The end tag is built from the name, so an element named b gets "</b>".
				var tagPair = _garletorFrameworkService.CreateTagPair(startTag, "</" + element.Name + ">");
				tagPair.StartTagProperties.DisplayText = element.Name;
				tagPair.EndTagProperties.DisplayText = element.Name;
				// The inherited whitespace setting is stored on the start tag only.
				tagPair.StartTagProperties.SetMetaData(WhitespaceMetadataKey,
					WhitespaceHandlingHelper.BuildWhitespaceMetadata(_whitespaceHandlingContext.InheritWhitespaceSetting()));
				// The tag pair becomes the current container, so the element's children are added
				// inside it.
				_xmlParserContext.AddAndSetAsCurrentContainer(tagPair);
			}
			// This runs for placeholders and tag pairs alike, tying the current structure to this
			// inline element's id.
			_xmlParserContext.SetNodeIdForCurrentStructure(element.Id);
		}
	}
}
