/*
 * Replaces a complex field's instruction text with one built from a translated sub-paragraph unit.
 * The unit is converted back to text, and that text is set as the new value on the instruction
 * text. The original and updated instruction texts, together with the field start section, then go
 * to the processor, whose result is returned.
 */
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.InstructionTextProcessors;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Services;
using Garletor.FileTypeSupport.Framework.BilingualApi;
using Garletor.FileTypeSupport.Framework.NativeApi;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Consumers.Writer
{
    internal class ReplaceSourceWithTargetInInstructionTextService
    {
        private readonly ExtractDisplayAndValueTextProcessor _extractDisplayAndValueTextProcessor;
        private readonly ParagraphTextConversionService _paragraphTextConversionService;

        public ReplaceSourceWithTargetInInstructionTextService(ExtractDisplayAndValueTextProcessor extractDisplayAndValueTextProcessor,
            ParagraphTextConversionService paragraphTextConversionService)
        {
            _extractDisplayAndValueTextProcessor = extractDisplayAndValueTextProcessor;
            _paragraphTextConversionService = paragraphTextConversionService;
        }

        public virtual string Execute(string complexFieldStartSection, string instructionText, IParagraphUnit subparagraphUnit)
        {
            string newInstructionText = UpdateInstructionText(instructionText, subparagraphUnit);
            // Both the untouched original instruction text and the updated one are passed, so the
            // processor receives the before and after forms together with the start section.
            return _extractDisplayAndValueTextProcessor.ReplaceSourceWithTargetInInstructionText(complexFieldStartSection, instructionText, newInstructionText);            
        }

        private string UpdateInstructionText(string instructionText, IParagraphUnit subParagraphUnit)
        {
            // Backward entity conversion turns the unit's content into plain text before that text
            // becomes the new value.
            string targetText = _paragraphTextConversionService.BackwardEntityConversion(subParagraphUnit);            
            return _extractDisplayAndValueTextProcessor.SetNewValueOnInstructionText(instructionText, targetText);            
        }
    }
}
