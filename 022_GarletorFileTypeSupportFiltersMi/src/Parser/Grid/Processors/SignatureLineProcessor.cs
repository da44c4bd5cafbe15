/*
 * Emits the paragraph units for one signature line through the output service, unless the line is
 * hidden and the settings leave hidden content out.
 */
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Excel.Parser.Context;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Excel.Parser.SignatureLines;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Excel.Parser.Grid.Processors
{
    internal class SignatureLineProcessor
    {
        private readonly SignatureLineParagraphUnitOutputService _signatureLineParagraphUnitOutputService;
        private readonly ExcelParserContext _excelParserContext;

        public SignatureLineProcessor(SignatureLineParagraphUnitOutputService signatureLineParagraphUnitOutputService, ExcelParserContext excelParserContext)
        {
            _signatureLineParagraphUnitOutputService = signatureLineParagraphUnitOutputService;
            _excelParserContext = excelParserContext;
        }

        public void Process(SignatureLine signatureLine)
        {
            // Both conditions must hold to skip: a visible line is always output, and a hidden one
            // is output whenever the common setting allows hidden content.
            if (signatureLine.IsHidden && !_excelParserContext.Settings.CommonSettings.ProcessHiddenContent)
            {
                return;
            }
            _signatureLineParagraphUnitOutputService.OutputParagraphUnitsForSignatureLines(signatureLine);
        }
    }
}
