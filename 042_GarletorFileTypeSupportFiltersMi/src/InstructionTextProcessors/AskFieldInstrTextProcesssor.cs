/*
 * Builds the start-section content of an ASK field by handing both parts to the instruction-text
 * replacement service: the rewritten start section and the paragraph units for the field's name.
 */
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Consumers.Writer.FIeld;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Infrastructure.Messages;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Services.Comment;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.InstructionTextProcessors
{
    /// <summary>
    /// An ASK field has its prompt and default answer translated in its instruction text.
    /// </summary>
    internal class AskFieldInstrTextProcesssor
    {
        private readonly ReplaceSourceWithTargetInInstructionTextService _replaceSourceWithTargetInInstructionTextService;

        public AskFieldInstrTextProcesssor(ReplaceSourceWithTargetInInstructionTextService replaceSourceWithTargetInInstructionTextService)
        {
            _replaceSourceWithTargetInInstructionTextService = replaceSourceWithTargetInInstructionTextService;
        }

        /// <summary>
        /// C# evaluates constructor arguments left to right, so UpdateComplexFieldStartSection runs
        /// before GetParagraphUnits on the same placeholder, and GetParagraphUnits gets the
        /// placeholder's field name as its second argument.
        /// </summary>
        public virtual ComplexFieldStartContentFeatures ProcessAskFieldInstructionText(ComplexFieldPlaceholderFound placeholderFound)
        {
            return new ComplexFieldStartContentFeatures(
                _replaceSourceWithTargetInInstructionTextService.UpdateComplexFieldStartSection(placeholderFound),
                _replaceSourceWithTargetInInstructionTextService.GetParagraphUnits(placeholderFound, placeholderFound.FieldName));
        }
    }
}
