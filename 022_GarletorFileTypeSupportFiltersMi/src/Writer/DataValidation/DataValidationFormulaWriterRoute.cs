/*
 * Writes buffered data validation text back into worksheet markup. When a markup entity arrives
 * while validations exist and a current sheet and cell are set, Handle takes the current
 * validation's collected text and converts it backward. It then strips leading and trailing
 * commas, wraps the result in double quotes, writes it through the worksheet writer and marks the
 * entity handled. An empty buffer leaves the entity unhandled.
 */
using System.Linq;
using System.Text;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Context;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure.MarkupReader;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Routes;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Excel.Common.Text;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Excel.Writer.Worksheet;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Excel.Writer.DataValidation
{
    internal class DataValidationFormulaWriterRoute : IRoute<Entity>
    {
        private readonly DispatchContext _dispatchContext;
        private readonly DataValidationWriterContext _dataValidationContext;
        private readonly WorksheetWriterContext _worksheetWriterContext;
        private readonly XlsxTextConversionService _conversionService;

        public DataValidationFormulaWriterRoute(DispatchContext dispatchContext,
            DataValidationWriterContext dataValidationContext,
            WorksheetWriterContext worksheetWriterContext,
            XlsxTextConversionService conversionService)
        {
            _dispatchContext = dispatchContext;
            _dataValidationContext = dataValidationContext;
            _worksheetWriterContext = worksheetWriterContext;
            _conversionService = conversionService;
        }

        /// <summary>
        /// Only markup entities qualify, and only after some validation has been registered and
        /// both the current sheet path and cell reference are set, because Handle reads
        /// CurrentDataValidation, which needs both keys.
        /// </summary>
        public bool CanHandle(Entity entity)
        {
            if (entity.EntityType != EntityType.Markup || !_dataValidationContext.DataValidationEntities.Any()
                || _dataValidationContext.CurrentSheetRelativePath == null
                || _dataValidationContext.CurrentCellSequenceReference == null)
            {
                return false;
            }
            return true;
        }

        public void Handle(Entity entity)
        {
            // CurrentDataValidation indexes the nested dictionaries directly, so a sheet path or
            // cell reference with no registered entry throws KeyNotFoundException here.
            StringBuilder contentToWrite = _dataValidationContext.CurrentDataValidation.ContentToWrite;
            if (contentToWrite.Length == 0)
            {
                return;
            }
            Write(contentToWrite);
        }

        private void Write(StringBuilder content)
        {
            string processedContent = ProcessContent(content);
            Core.Infrastructure.MarkupWriter.MarkupWriter writer = _worksheetWriterContext.WorksheetWriter;
            writer.Write(processedContent);
            _dispatchContext.SetEntityHandled();
        }

        private string ProcessContent(StringBuilder content)
        {
            string unConvertedString = _conversionService.ConvertBackward(content.ToString());
            if (string.IsNullOrEmpty(unConvertedString))
            {
                return null;
            }
            // Trim removes commas only at the two ends, so a,b, becomes a,b and is written as
            // "a,b" once the quotes are added.
            string resultedString = unConvertedString.Trim(new char[]{','});
            return '\"' + resultedString + '\"'; 
        }
    }
}
