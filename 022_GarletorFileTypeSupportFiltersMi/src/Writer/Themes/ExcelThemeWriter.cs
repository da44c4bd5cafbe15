/*
 * Writes the theme parts of an Excel package as one archive-part step. Its only step hands the
 * shared writer information from the Excel writer context to the theme writer service.
 */
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Archive;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Services;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Excel.Writer.Themes
{
    internal class ExcelThemeWriter : IArchivePartWriter
    {
        private readonly ExcelWriterContext _excelWriterContext;
        private readonly ThemeWriterService _themeWriterService;

        public ExcelThemeWriter(
            ExcelWriterContext excelWriterContext,
            ThemeWriterService themeWriterService)
        {
            _excelWriterContext = excelWriterContext;
            _themeWriterService = themeWriterService;
        }

        public void Execute()
        {
            // No theme handling happens here beyond supplying the context's writer information.
            _themeWriterService.ProcessThemeFiles(_excelWriterContext.WriterInformation);
        }
    }
}
