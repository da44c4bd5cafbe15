using System.Linq;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Constants;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Context;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Services;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.InstructionTextProcessors.UpdateStrategies
{
    /// <summary>
    /// Fields with a translatable argument (FILLIN's prompt, XE's entry, TC's text, the user
    /// information) and translatable switch values (a default text, an index's separators). ASK
    /// names a bookmark first, so its prompt is the third token; INDEX has no argument.
    /// </summary>
    internal class UpdateFieldWithTranslatableSwitchesStrategy : TranslatableTokensInstrTextUpdateStrategy
    {
        public UpdateFieldWithTranslatableSwitchesStrategy(DocxParserContext docxParserContext, GenericInstructionTextProcessor instructionTextProcessor,
            SubParagraphUnitService subParagraphUnitService)
            : base(docxParserContext, instructionTextProcessor, subParagraphUnitService)
        {
        }

        protected override bool IsTranslatable(string fieldType, int tokenIndex, string precedingSwitch)
        {
            if (precedingSwitch != null)
            {
                return FieldConstants.FieldsWithTranslatableArgumentAndSwitches.TryGetValue(fieldType, out var switches) &&
                       switches.Contains(precedingSwitch.ToLowerInvariant());
            }

            if (fieldType == "INDEX")
            {
                return false;
            }

            return tokenIndex == (fieldType == "ASK" ? 3 : 2);
        }

        protected override bool IsIndexEntry(string fieldType)
        {
            return fieldType == "XE";
        }
    }
}
