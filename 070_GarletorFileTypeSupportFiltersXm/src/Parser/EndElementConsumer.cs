/*
 * Processes the end tag of an XML element. It first applies the matched rule's structure or inline
 * handling, then restores elements this node interrupted and closes the element in the rules
 * context. It then drops the element's context info and any xpath comments, flushes the current
 * structure's paragraph unit when no elements remain open, and pops the whitespace context. Rule
 * handling must run before CloseElement, because GetRule reads the current element id.
 */
using System.Collections.Generic;
using Garletor.FileTypeSupport.Filters.Xml.Core.Messaging;
using Garletor.FileTypeSupport.Filters.Xml.Core.Parser.AdvancedNesting;
using Garletor.FileTypeSupport.Filters.Xml.Core.Parser.Rules;
using Garletor.FileTypeSupport.Filters.Xml.Core.Services;
using Garletor.FileTypeSupport.Filters.Xml.Core.XmlNodes;

namespace Garletor.FileTypeSupport.Filters.Xml.Core.Parser
{
    public class EndElementConsumer : Consumer<XmlNodeMessage<EndElementNode>>
    {
        private readonly XmlParserContext _xmlParserContext;
        private readonly ParagraphUnitOutputService _paragraphUnitOutputService;
        private readonly IGarletorFrameworkService _garletorFrameworkService;
        private readonly InterruptedElementsService _interruptedElementsService;
        private readonly WhitespaceHandlingContext _whitespaceHandlingContext;
        private readonly XmlParserRulesContext _parserRulesContext;
        private readonly XpathCommentsContext _xpathCommentsContext;
        
        public EndElementConsumer(XmlParserContext xmlParserContext, ParagraphUnitOutputService paragraphUnitOutputService, IGarletorFrameworkService garletorFrameworkService, InterruptedElementsService interruptedElementsService, WhitespaceHandlingContext whitespaceHandlingContext, XmlParserRulesContext parserRulesContext, XpathCommentsContext xpathCommentsContext)
        {
            _xmlParserContext = xmlParserContext;
            _paragraphUnitOutputService = paragraphUnitOutputService;
            _garletorFrameworkService = garletorFrameworkService;
            _interruptedElementsService = interruptedElementsService;
            _whitespaceHandlingContext = whitespaceHandlingContext;
            _parserRulesContext = parserRulesContext;
            _xpathCommentsContext = xpathCommentsContext;
        }

        protected override void Consume(XmlNodeMessage<EndElementNode> message)
        {
            HandleContainer(message);
            _interruptedElementsService.RestoreElementsInterruptedByCurrentNode();
            
            // CloseElement returns the id of the closed element, and that id keys both the context
            // info removal and the xpath comment lookup below.
            var id = _parserRulesContext.CloseElement();

            _xmlParserContext.RemoveContextInfo(id);
            // Comments are popped only when comments were registered for this element id; elements
            // without them leave the comment stack untouched.
            if (_xpathCommentsContext.TryGetComments(id, out List<string> _))
            {
                _xmlParserContext.PopComments();
            }

            // No open elements left means the element just closed was the root, so the content
            // still collected for the current structure is output here.
            if (IsRootEndElement())
            {
                _paragraphUnitOutputService.OutputParagraphUnitForCurrentStructure();
            }

            _whitespaceHandlingContext.Pop();
        }

        /// <summary>
        /// Only Structure and Inline rule tag types are handled; any other tag type leaves the
        /// container state unchanged.
        /// </summary>
        private void HandleContainer(XmlNodeMessage<EndElementNode> message)
        {
            var rule = GetRule();
            if (rule.GetRuleTagType() == RuleTagType.Structure)
            {
                HandleStructureEndElement();
                return;
            }

            if (rule.GetRuleTagType() == RuleTagType.Inline)
            {
                HandleInlineEndElement(message, rule);
            }
        }

        protected virtual void HandleInlineEndElement(XmlNodeMessage<EndElementNode> message, ParserRuleMatchResult rule)
        {
            // The end tag becomes the last node of the current structure. If no first node was
            // recorded yet, it also becomes the first, so the structure then starts and ends at
            // this id.
            _xmlParserContext.LastNodeIdInCurrentStructure = message.XmlNode.Id;
            if (_xmlParserContext.FirstNodeIdInCurrentStructure == null)
            {
                _xmlParserContext.FirstNodeIdInCurrentStructure = _xmlParserContext.LastNodeIdInCurrentStructure;
            }

            _interruptedElementsService.CheckInterruptionEnding();
            _xmlParserContext.ExitCurrentContainer();

            _xmlParserContext.ExitLockContentContainer();
        }

        /// <summary>
        /// Flushes the finished structure's paragraph unit, then prepares a fresh container from
        /// the framework service so later content is collected separately.
        /// </summary>
        protected virtual void HandleStructureEndElement()
        {
            _paragraphUnitOutputService.OutputParagraphUnitForCurrentStructure();
            _xmlParserContext.PrepareNewContainer(_garletorFrameworkService.CreateContainer());
        }

        /// <summary>
        /// Resolves the rule for the current element id, so it gives the closing element's rule
        /// only while that element is still open.
        /// </summary>
        protected ParserRuleMatchResult GetRule()
        {
            var id = _parserRulesContext.GetCurrentElementId();
            return _parserRulesContext.GetParserRuleFor(id);
        }

        private bool IsRootEndElement()
        {
            return !_parserRulesContext.HasOpenElements();
        }
    }
}
