/*
 * Rewrites the font names in the workbook's styles part so they follow the font mapping for the
 * target. The part is loaded from the extracted archive. Every name element under a font inside
 * fonts has its val passed to the mapping service, and each mapped font is replaced. The shared
 * StylesXmlIsChanged flag is set when a font is replaced. The document is saved under the target
 * folder only when that flag is true.
 */
using System.IO;
using System.Linq;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Archive;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Services;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Excel.Writer.FontMapping;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Excel.Writer.Styles
{
    /// <summary>
    /// Writes the styles part with the fonts of its font list mapped to the target language's
    /// fonts; when no font changes the part is left to be copied as it is.
    /// </summary>
    internal class StylesWriter : IArchivePartWriter
    {
        private readonly ExcelWriterContext _excelWriterContext;
        private readonly IXmlDocumentService _xmlDocumentService;
        private readonly IFileService _fileService;
        private readonly StylesWriterContext _stylesWriterContext;
        private readonly ExcelFontMappingService _excelFontMappingService;

        public StylesWriter(ExcelWriterContext excelWriterContext, IXmlDocumentService xmlDocumentService, IFileService fileService,
            StylesWriterContext stylesWriterContext, ExcelFontMappingService excelFontMappingService)
        {
            _excelWriterContext = excelWriterContext;
            _xmlDocumentService = xmlDocumentService;
            _fileService = fileService;
            _stylesWriterContext = stylesWriterContext;
            _excelFontMappingService = excelFontMappingService;
        }

        public void Execute()
        {
            // With no styles path recorded there is nothing to map.
            if (string.IsNullOrEmpty(_stylesWriterContext.StylesPath))
            {
                return;
            }

            var writerInformation = _excelWriterContext.WriterInformation;
            var originalPath = Path.Combine(writerInformation.ExtractedArchivePath, _stylesWriterContext.StylesPath);
            // A styles path whose extracted file is missing is skipped without error.
            if (!_fileService.FileExists(originalPath))
            {
                return;
            }

            var stylesDocument = _xmlDocumentService.Load(originalPath, true);
            // Names are matched by local name, whatever their prefix. Only fonts directly inside
            // fonts are matched, so fonts inside other elements are not changed.
            var fontNames = stylesDocument.Descendants()
                .Where(element => element.Name.LocalName == "name" && element.Parent?.Name.LocalName == "font" &&
                                  element.Parent.Parent?.Name.LocalName == "fonts");
            foreach (var fontName in fontNames)
            {
                var valueAttribute = fontName.Attributes().FirstOrDefault(attribute => attribute.Name.LocalName == "val");
                // A name without a val attribute, or with a font the service does not map, keeps
                // its value.
                if (valueAttribute != null && _excelFontMappingService.TryMapFont(valueAttribute.Value, out var targetFontName))
                {
                    valueAttribute.Value = targetFontName;
                    // The flag lives in the shared context and is not reset here. A true value set
                    // earlier also leads to the save below.
                    _stylesWriterContext.StylesXmlIsChanged = true;
                }
            }

            if (!_stylesWriterContext.StylesXmlIsChanged)
            {
                return;
            }

            var targetPath = Path.Combine(writerInformation.TargetArchiveFolderPath, _stylesWriterContext.StylesPath);
            // CreateDirectory makes any missing folders of the target path and does nothing when
            // they already exist.
            Directory.CreateDirectory(Path.GetDirectoryName(targetPath));
            _xmlDocumentService.Save(stylesDocument, targetPath);
        }
    }
}
