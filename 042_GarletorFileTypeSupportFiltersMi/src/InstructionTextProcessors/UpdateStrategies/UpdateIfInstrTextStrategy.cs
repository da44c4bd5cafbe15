/*
 * Picks which tokens of an IF field the base strategy sends out for translation.
 */
using System.Linq;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Constants;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Context;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Services;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.InstructionTextProcessors.UpdateStrategies
{
    /// <summary>
    /// IF expression operator expression "true text" "false text": the two texts are translated.
    /// </summary>
    internal class UpdateIfInstrTextStrategy : TranslatableTokensInstrTextUpdateStrategy
    {
        public UpdateIfInstrTextStrategy(DocxParserContext docxParserContext, GenericInstructionTextProcessor instructionTextProcessor,
            SubParagraphUnitService subParagraphUnitService)
            : base(docxParserContext, instructionTextProcessor, subParagraphUnitService)
        {
        }

        protected override bool IsTranslatable(string fieldType, int tokenIndex, string precedingSwitch)
        {
            // Places count the space-separated instruction and value tokens. In IF 1 = 1 "Yes"
            // "No", IF is 1, the comparison takes places 2 to 4, and "Yes" and "No" are 5 and 6. A
            // token directly after a switch is never translated.
            return precedingSwitch == null && (tokenIndex == 5 || tokenIndex == 6);
        }
    }
}
