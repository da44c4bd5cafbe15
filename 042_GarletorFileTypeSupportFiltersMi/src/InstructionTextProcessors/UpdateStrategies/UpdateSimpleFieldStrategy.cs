/*
 * Picks which token of a simple user information field the base strategy sends out for
 * translation.
 */
using System.Linq;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Constants;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Context;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Services;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.InstructionTextProcessors.UpdateStrategies
{
    /// <summary>
    /// A simple user information field (USERNAME, USERINITIALS, USERADDRESS): the text it sets is
    /// translated.
    /// </summary>
    internal class UpdateSimpleFieldStrategy : TranslatableTokensInstrTextUpdateStrategy
    {
        public UpdateSimpleFieldStrategy(DocxParserContext docxParserContext, GenericInstructionTextProcessor instructionTextProcessor,
            SubParagraphUnitService subParagraphUnitService)
            : base(docxParserContext, instructionTextProcessor, subParagraphUnitService)
        {
        }

        protected override bool IsTranslatable(string fieldType, int tokenIndex, string precedingSwitch)
        {
            // Only the token right after the field name qualifies, and only when it does not
            // directly follow a switch. In USERNAME "Ann" \* Upper, "Ann" is translated, and
            // Upper, which follows \*, is not.
            return precedingSwitch == null && tokenIndex == 2;
        }
    }
}
