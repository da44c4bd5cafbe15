/*
 * Picks which tokens of an ASK field the base strategy sends out for translation.
 */
using System.Linq;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Constants;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Context;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Services;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.InstructionTextProcessors.UpdateStrategies
{
    /// <summary>
    /// ASK bookmark "prompt" \d "default": the prompt and the default answer are translated.
    /// </summary>
    internal class UpdateAskInstrTextStrategy : TranslatableTokensInstrTextUpdateStrategy
    {
        public UpdateAskInstrTextStrategy(DocxParserContext docxParserContext, GenericInstructionTextProcessor instructionTextProcessor,
            SubParagraphUnitService subParagraphUnitService)
            : base(docxParserContext, instructionTextProcessor, subParagraphUnitService)
        {
        }

        protected override bool IsTranslatable(string fieldType, int tokenIndex, string precedingSwitch)
        {
            // With no switch before it, only place 3 counts: in ASK name "Prompt?" \d "Anon", ASK
            // is 1, name 2 and the prompt 3. A token directly after a switch is translated only
            // for \d, in any letter case. The field type is not consulted.
            return precedingSwitch == null ? tokenIndex == 3 : precedingSwitch.ToLowerInvariant() == "\\d";
        }
    }
}
