using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Context;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure.MarkupReader;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Routes;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Excel.Common.Text;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Excel.Writer.Workbook;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Excel.Writer.SheetNames
{
    /// <summary>
    /// Writes each sheet entry of the workbook part with the sheet's translated name (kept by the
    /// sheet's id from its paragraph unit, already checked and fixed); a sheet without one keeps
    /// its name.
    /// </summary>
    internal class WorksheetNameWriterRoute : IRoute<Entity>
    {
        private const string NameAttribute = "name";

        private readonly DispatchContext _dispatchContext;
        private readonly WorkbookWriterContext _workbookWriterContext;
        private readonly SheetNamesWriterContext _sheetNamesWriterContext;
        private readonly XlsxTextConversionService _xlsxTextConversionService;

        /// <summary>
        /// The names come checked from their paragraph units, so the validator is not needed
        /// again here.
        /// </summary>
        public WorksheetNameWriterRoute(DispatchContext dispatchContext, WorkbookWriterContext workbookWriterContext,
            SheetNamesWriterContext sheetNamesWriterContext, SheetNameValidator sheetNameValidator, XlsxTextConversionService xlsxTextConversionService)
        {
            _dispatchContext = dispatchContext;
            _workbookWriterContext = workbookWriterContext;
            _sheetNamesWriterContext = sheetNamesWriterContext;
            _xlsxTextConversionService = xlsxTextConversionService;
        }

        public bool CanHandle(Entity entity)
        {
            return entity.LocalNameIs("sheet") && entity.IsStartOrEmptyTag();
        }

        public void Handle(Entity entity)
        {
            var sheetId = entity.GetAttributeValue("sheetId");
            if (sheetId == null || !_sheetNamesWriterContext.TryGetTranslatedSheetNameById(sheetId, out var newSheetName))
            {
                return;
            }

            var writtenEntity = entity.Clone();
            writtenEntity.SetAttribute(NameAttribute, _xlsxTextConversionService.ConvertBackwardForAttributeValue(newSheetName));
            _workbookWriterContext.WorkbookWriter.Write(writtenEntity.ToString());
            _dispatchContext.SetEntityHandled();
        }
    }
}
