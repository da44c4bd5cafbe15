/*
 * Handles a CDATA section by looking up the parser rule of the enclosing element and deciding
 * whether its text becomes content. Under an inline rule the CDATA is always emitted, bracketed by
 * recording and restoring the inline elements it interrupts. Under a structure rule it is emitted
 * only when the rule is translatable, or inherits and has a translatable parent. Otherwise only
 * the pending paragraph unit is flushed. Emitting flushes the current paragraph unit, wraps the
 * text in locked content for non-translatable rules, then either hands it to an embedded-content
 * processor or outputs it as its own paragraph unit under a bold "garletor:cdata" context.
 */
using Garletor.FileTypeSupport.Filters.Xml.Core.EmbeddedContent;
using Garletor.FileTypeSupport.Filters.Xml.Core.Entities;
using Garletor.FileTypeSupport.Filters.Xml.Core.Messaging;
using Garletor.FileTypeSupport.Filters.Xml.Core.Parser.AdvancedNesting;
using Garletor.FileTypeSupport.Filters.Xml.Core.Parser.Rules;
using Garletor.FileTypeSupport.Filters.Xml.Core.Services;
using Garletor.FileTypeSupport.Filters.Xml.Core.XmlNodes;
using Garletor.FileTypeSupport.Framework.BilingualApi;
using Garletor.FileTypeSupport.Framework.Core.Utilities.Formatting;
using Garletor.FileTypeSupport.Framework.Formatting;
using Garletor.FileTypeSupport.Framework.NativeApi;

namespace Garletor.FileTypeSupport.Filters.Xml.Core.Parser
{
    public class CdataConsumer : Consumer<XmlNodeMessage<CdataNode>>
    {
        private readonly XmlParserContext _xmlParserContext;
        private readonly XmlParserRulesContext _xmlParserRulesContext;
        private readonly IGarletorFrameworkService _garletorFrameworkService;
        private readonly ParagraphUnitOutputService _paragraphUnitOutputService;
        private readonly InterruptedElementsService _interruptedElementsService;
        private readonly IEntityMarkerConversionService _entityMarkerConversionService;
        private readonly SubContentPublisherWithStructureParagraph _subContentPublisher;

        public CdataConsumer(XmlParserContext xmlParserContext,
            XmlParserRulesContext xmlParserRulesContext,
            IGarletorFrameworkService garletorFrameworkService,
            ParagraphUnitOutputService paragraphUnitOutputService,
            InterruptedElementsService interruptedElementsService,
            IEntityMarkerConversionService entityMarkerConversionService,
            SubContentPublisherWithStructureParagraph subContentPublisher)
        {
            _xmlParserContext = xmlParserContext;
            _xmlParserRulesContext = xmlParserRulesContext;
            _garletorFrameworkService = garletorFrameworkService;
            _paragraphUnitOutputService = paragraphUnitOutputService;
            _interruptedElementsService = interruptedElementsService;
            _entityMarkerConversionService = entityMarkerConversionService;
            _subContentPublisher = subContentPublisher;
        }

        protected override void Consume(XmlNodeMessage<CdataNode> message)
        {
            var cdata = message.XmlNode;
            // The innermost open element is the CDATA's parent, and its rule drives every choice
            // below.
            var parentElementId = _xmlParserRulesContext.GetCurrentElementId();
            var parentParserRuleMatchResult = _xmlParserRulesContext.GetParserRuleFor(parentElementId);
            HandleNodeByRule(parentParserRuleMatchResult, cdata);
        }

        private void HandleNodeByRule(ParserRuleMatchResult parentParserRuleMatchResult, CdataNode cdata)
        {
            // An inline parent wins regardless of translation setting, and that setting is only
            // used later when deciding on locked content.
            if (parentParserRuleMatchResult.GetRuleTagType() == RuleTagType.Inline)
            {
                HandleCdataInsideInlineRule(cdata, parentParserRuleMatchResult);
                return;
            }

            HandleCdataInsideStructureRule(cdata, parentParserRuleMatchResult);
        }

        private void HandleCdataInsideStructureRule(CdataNode cdata,
            ParserRuleMatchResult parentParserRuleMatchResult)
        {
            // Example: Inherit under a translatable ancestor emits the text, while
            // NonTranslatable, or Inherit with no translatable ancestor, falls through to the
            // flush below without adding the CDATA text.
            if (parentParserRuleMatchResult.TranslationSetting == RuleTranslationType.Inherit)
            {
                if (_xmlParserRulesContext.HasTranslatableParent())
                {
                    OutputCdata(cdata, parentParserRuleMatchResult);
                    return;
                }
            }
            else if (parentParserRuleMatchResult.TranslationSetting == RuleTranslationType.Translatable)
            {
                OutputCdata(cdata, parentParserRuleMatchResult);
                return;
            }

            // The flush still closes whatever text was collected before the CDATA, even though the
            // CDATA itself is not added.
            OutputParagraphUnitAndPrepareNewContainer();
        }

        private void HandleCdataInsideInlineRule(CdataNode cdata,
            ParserRuleMatchResult parentParserRuleMatchResult)
        {
            // Recording before output and restoring after lets the inline elements split by this
            // CDATA be reopened once its paragraph unit is written. The same cdata.Id ties the two
            // calls together.
            _interruptedElementsService.RecordInterruption(cdata.Id);
            OutputCdata(cdata, parentParserRuleMatchResult);
            _interruptedElementsService.RestoreElementsInterruptedBy(cdata.Id);

        }

        private void OutputCdata(CdataNode cdata,
            ParserRuleMatchResult parentParserRuleMatchResult)
        {
            // Flushing first keeps text that came before the CDATA out of the CDATA's own
            // paragraph unit.
            OutputParagraphUnitAndPrepareNewContainer();
            CreateLockContentWhenNonTranslatable(parentParserRuleMatchResult);

            // The embedded-content path skips the context info and the trailing flush, leaving the
            // container with the CDATA text to the sub-content publisher.
            if (ShouldUseSubContentProcessor())
            {
                ExtractCdataText(cdata);
                SendContentToSubcontentProcessor();
                return;
            }

            SetContextInfo(cdata);
            ExtractCdataText(cdata);
            // The flush happens before the context is removed, so the emitted paragraph unit
            // carries the CDATA context. Swapping these calls would lose it.
            OutputParagraphUnitAndPrepareNewContainer();
            RemoveContextInfo(cdata);
        }

        private bool ShouldUseSubContentProcessor()
        {
            // All four conditions must hold: embedded processing is enabled, it is enabled for
            // CDATA, a processor id is set, and that id is not the literal "Regex Rule Based
            // Processor". That id takes the normal output path instead.
            return _xmlParserContext.EmbeddedContentSettings.ProcessEmbeddedContent &&
                   _xmlParserContext.EmbeddedContentSettings.ProcessEmbeddedContentInsideCdata &&
                   !string.IsNullOrEmpty(_xmlParserContext.EmbeddedContentSettings.CdataProcessorId) &&
                   _xmlParserContext.EmbeddedContentSettings.CdataProcessorId != "Regex Rule Based Processor";
        }

        private void SendContentToSubcontentProcessor()
        {
            _subContentPublisher.SendContentToProcessor(
                _xmlParserContext.EmbeddedContentSettings.CdataProcessorId);
        }

        private void ExtractCdataText(CdataNode cdata)
        {
            // Entity markers in the raw CDATA value are converted back through the conversion
            // service before the text item is built.
            var cdataContent =
                _entityMarkerConversionService.BackwardEntityMarkersConversion(cdata.Value);
            var garletorText = _garletorFrameworkService.CreateText(cdataContent);
            _xmlParserContext.AddToCurrentContainer(garletorText);
            _xmlParserContext.SetNodeIdForCurrentStructure(cdata.Id);
        }

        private void RemoveContextInfo(CdataNode cdata)
        {
            _xmlParserContext.RemoveContextInfo(cdata.Id);
        }

        private void SetContextInfo(CdataNode cdata)
        {
            // The context gets bold default formatting and is pushed keyed by the CDATA id, so
            // RemoveContextInfo with that same id takes it off again.
            IContextInfo context = _garletorFrameworkService.CreateContextInfo("garletor:cdata");
            context.DefaultFormatting = new FormattingGroup
            {
                new Bold(true)
            };

            IContextProperties contextProperties = _garletorFrameworkService.CreateContextProperties();
            contextProperties.Contexts.Add(context);
            var nodeContextInformation = new NodeContextInformation
            {
                NodeIdentifier = cdata.Id,
                ContextProperties = contextProperties,
                InheritContextFromParent = true // context info for cdata must be inherited from the parent
            };
            _xmlParserContext.Push(nodeContextInformation);
        }

        private void OutputParagraphUnitAndPrepareNewContainer()
        {
            _paragraphUnitOutputService.OutputParagraphUnitForCurrentStructure();
            _xmlParserContext.PrepareNewContainer(_garletorFrameworkService.CreateContainer());
        }

        private void CreateLockContentWhenNonTranslatable(
            ParserRuleMatchResult parentParserRuleMatchResult)
        {
            // Locked content becomes the current container, so the CDATA text added next in
            // OutputCdata lands inside it.
            if (IsNonTranslatable(parentParserRuleMatchResult))
            {
                var lockedContent = _garletorFrameworkService.CreateLockedContent();
                _xmlParserContext.SetLockContentAsCurrentContainer(lockedContent);
            }
        }

        private bool IsNonTranslatable(ParserRuleMatchResult parserRuleMatchResult)
        {
            return parserRuleMatchResult.TranslationSetting == RuleTranslationType.NonTranslatable
                   || InheritsNonTranslatable(parserRuleMatchResult);
        }

        private bool InheritsNonTranslatable(ParserRuleMatchResult parserRuleMatchResult)
        {
            // Inherit counts as non-translatable only when a non-translatable parent exists. An
            // Inherit rule without one is left unlocked here.
            return parserRuleMatchResult.TranslationSetting == RuleTranslationType.Inherit
                   && _xmlParserRulesContext.HasNonTranslatableParent();
        }
    }
}
