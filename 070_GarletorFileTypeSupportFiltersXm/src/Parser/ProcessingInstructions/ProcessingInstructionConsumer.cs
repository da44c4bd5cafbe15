/*
 * Turns each parsed processing instruction into a placeholder tag in the current container, or
 * drops it, depending on the parser rule matched for the current element. Inline rules always emit
 * it. Structure rules emit it when they are translatable, or when they inherit and a translatable
 * parent exists. Any other setting drops it.
 */
using Garletor.FileTypeSupport.Filters.Xml.Core.Entities;
using Garletor.FileTypeSupport.Filters.Xml.Core.Messaging;
using Garletor.FileTypeSupport.Filters.Xml.Core.Parser.Rules;
using Garletor.FileTypeSupport.Filters.Xml.Core.Services;
using Garletor.FileTypeSupport.Filters.Xml.Core.XmlNodes;
using Garletor.FileTypeSupport.Framework.Core.Utilities;

namespace Garletor.FileTypeSupport.Filters.Xml.Core.Parser.ProcessingInstructions
{
    public class ProcessingInstructionConsumer : Consumer<XmlNodeMessage<ProcessingInstructionNode>>
    {
        private readonly XmlParserContext _xmlParserContext;
        private readonly XmlParserRulesContext _parserRulesContext;
        private readonly IGarletorFrameworkService _garletorFrameworkService;
        private readonly IEntityMarkerConversionService _entityMarkerConversionService;

        public ProcessingInstructionConsumer(XmlParserContext xmlParserContext, XmlParserRulesContext parserRulesContext, IGarletorFrameworkService garletorFrameworkService, IEntityMarkerConversionService entityMarkerConversionService)
        {
            _xmlParserContext = xmlParserContext;
            _parserRulesContext = parserRulesContext;
            _garletorFrameworkService = garletorFrameworkService;
            _entityMarkerConversionService = entityMarkerConversionService;
        }

        /// <summary>
        /// The rule is looked up by the rules context's current element id at the moment the
        /// message is consumed, so the result depends on which element that context points at then.
        /// </summary>
        protected override void Consume(XmlNodeMessage<ProcessingInstructionNode> message)
        {
            ProcessingInstructionNode piNode = message.XmlNode;
            var currentId = _parserRulesContext.GetCurrentElementId();
            var parserRuleMatchResult = _parserRulesContext.GetParserRuleFor(currentId);

            // Any tag type other than Inline falls through to the structure handling.
            if (parserRuleMatchResult.GetRuleTagType() == RuleTagType.Inline)
            {
                HandleInlineRule(piNode);
            }
            else
            {
                HandleStructureRule(parserRuleMatchResult, piNode);
            }
        }

        private void HandleInlineRule(ProcessingInstructionNode piNode)
        {
            OutputProcessingInstruction(piNode);
        }

        private void HandleStructureRule(ParserRuleMatchResult parserRuleMatchResult, ProcessingInstructionNode piNode)
        {
            // Example: an instruction under an Inherit structure element is emitted only when some
            // enclosing element is translatable. Otherwise, as with any setting besides Inherit
            // and Translatable, nothing is added and the instruction is lost from the output.
            if (parserRuleMatchResult.TranslationSetting == RuleTranslationType.Inherit)
            {
                if (_parserRulesContext.HasTranslatableParent())
                {
                    OutputProcessingInstruction(piNode);
                }
            }
            else if (parserRuleMatchResult.TranslationSetting == RuleTranslationType.Translatable)
            {
                OutputProcessingInstruction(piNode); 
            }
        }

        private void OutputProcessingInstruction(ProcessingInstructionNode piNode)
        {
            // The node text is converted back from entity markers, so the placeholder carries the
            // instruction as raw text rather than in its marker form.
            string rawContent = _entityMarkerConversionService.BackwardEntityMarkersConversion(piNode.ToString());
            var currentPlaceholderTag = _garletorFrameworkService.CreatePlaceholderTag(rawContent);
            currentPlaceholderTag.Properties.DisplayText = "ProcInstr";
            currentPlaceholderTag.Properties.SegmentationHint = Framework.NativeApi.SegmentationHint.Include;
            // The TagType metadata records that this placeholder came from a processing
            // instruction.
            currentPlaceholderTag.Properties.SetMetaData("TagType", TagType.ProcessingInstruction.ToString());

            _xmlParserContext.AddToCurrentContainer(currentPlaceholderTag);
            // After the tag is added, the instruction's node id is recorded on the current
            // structure.
            _xmlParserContext.SetNodeIdForCurrentStructure(piNode.Id);
        }

    }
}
