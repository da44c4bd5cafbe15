/*
 * Handles the end of an embedded-content region by looking up the parser rule matched for the
 * current element. Depending on that rule's embedded processor id and translation setting, it
 * either hands the collected content to the sub-content publisher or discards it by starting a
 * fresh container.
 */
using Garletor.FileTypeSupport.Filters.Xml.Core.Messaging;
using Garletor.FileTypeSupport.Filters.Xml.Core.Parser;
using Garletor.FileTypeSupport.Filters.Xml.Core.Parser.Rules;
using Garletor.FileTypeSupport.Filters.Xml.Core.Services;
using Garletor.FileTypeSupport.Filters.Xml.Core.XmlNodes;

namespace Garletor.FileTypeSupport.Filters.Xml.Core.EmbeddedContent
{
    public class EndEmbeddedContentCollectionConsumer : Consumer<EmbeddedContentNodeMessage<EndOfEmbeddedContent>>
    {
        private readonly XmlParserRulesContext _xmlParserRulesContext;
        private readonly XmlParserContext _xmlParserContext;
        private readonly IGarletorFrameworkService _garletorFrameworkService;
        private readonly SubContentPublisherWithStructureParagraph _subContentPublisher;

        public EndEmbeddedContentCollectionConsumer(XmlParserRulesContext xmlParserRulesContext, XmlParserContext xmlParserContext, IGarletorFrameworkService garletorFrameworkService, SubContentPublisherWithStructureParagraph subContentPublisher1)
        {
            _xmlParserRulesContext = xmlParserRulesContext;
            _xmlParserContext = xmlParserContext;
            _garletorFrameworkService = garletorFrameworkService;
            _subContentPublisher = subContentPublisher1;
        }

        protected override void Consume(EmbeddedContentNodeMessage<EndOfEmbeddedContent> message)
        {

            INodeIdentifier idOfTheRuleMatching = _xmlParserRulesContext.GetCurrentElementId();
            var ruleMatch = _xmlParserRulesContext.GetParserRuleFor(idOfTheRuleMatching);

            // With no processor id on the rule, nothing is sent and the collected content is left
            // in the current container.
            if (string.IsNullOrEmpty(ruleMatch.EmbeddedContentProcessorId))
            {
                return;
            }

            // Rules naming this processor id also return without sending or clearing anything.
            if (ruleMatch.EmbeddedContentProcessorId == "Regex Rule Based Processor")
            {
                return;
            }

            // Inherit defers to the parent: if HasTranslatableParent is true the content is sent,
            // and otherwise it is discarded.
            if (ruleMatch.TranslationSetting == RuleTranslationType.Inherit)
            {
                if (_xmlParserRulesContext.HasTranslatableParent())
                {
                    SendContentToProcessor(ruleMatch);
                }
                else
                {
                    ClearCollectedContent();
                }
                return;
            }

            if (ruleMatch.TranslationSetting == RuleTranslationType.Translatable)
            {
                SendContentToProcessor(ruleMatch);
                return;
            }

            // Any other translation setting leaves the collected content untouched.
            if (ruleMatch.TranslationSetting == RuleTranslationType.NonTranslatable)
            {
                ClearCollectedContent();
            }
        }

        private void SendContentToProcessor(ParserRuleMatchResult rule)
        {
           
            _subContentPublisher.SendContentToProcessor(rule.EmbeddedContentProcessorId);
        }

        /// <summary>
        /// Discarding works by handing the context a new empty container, so whatever the old one
        /// collected is no longer current.
        /// </summary>
        private void ClearCollectedContent()
        {
            _xmlParserContext.PrepareNewContainer(_garletorFrameworkService.CreateContainer());
        }
    }
}
