using System.Linq;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Constants;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Context;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Services;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.InstructionTextProcessors.UpdateStrategies
{
    /// <summary>
    /// A document information field that sets a property (AUTHOR "new author", INFO Title
    /// "new title"): the new value is translated. DOCPROPERTY, FILENAME, TEMPLATE and LASTSAVEDBY
    /// only show a property.
    /// </summary>
    internal class UpdateDocInfoInstrTextStrategy : TranslatableTokensInstrTextUpdateStrategy
    {
        public UpdateDocInfoInstrTextStrategy(DocxParserContext docxParserContext, GenericInstructionTextProcessor instructionTextProcessor,
            SubParagraphUnitService subParagraphUnitService)
            : base(docxParserContext, instructionTextProcessor, subParagraphUnitService)
        {
        }

        protected override bool IsTranslatable(string fieldType, int tokenIndex, string precedingSwitch)
        {
            if (precedingSwitch != null)
            {
                return false;
            }

            switch (fieldType)
            {
                case "DOCPROPERTY":
                case "FILENAME":
                case "TEMPLATE":
                case "LASTSAVEDBY":
                    return false;
                case "INFO":
                    return tokenIndex == 3;
                default:
                    return tokenIndex == 2;
            }
        }
    }
}
