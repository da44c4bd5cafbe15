/*
 * Records where known package parts live, by content type, in shared context objects. The
 * constructor registers seven handlers on the inherited Handlers list, and each receives a part's
 * relative path and content type. When the type equals the one a handler knows, it joins the path
 * onto BaseArchivePath and writes the result into one context property. Handlers act
 * independently, so a part whose type matches none is ignored, and a type met more than once keeps
 * the last path written. LoadData is inherited, and the base class also receives the XML document
 * service and progress tracker.
 */
using System.IO;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Context.DrawingML;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Parser.ProgressTracking;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Services;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Excel.Parser.Context;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Excel.Parser.DocumentProperties;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Excel.Parser.Persons;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Excel.Parser.Styles;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Excel.Parser.Archive
{
    internal class ArchivePartPathsIdentifierParser : Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Archive.ArchivePartPathsIdentifier
    {
       
        /// <summary>
        /// These contexts receive the resolved paths. They are injected rather than owned, so any
        /// other holder of the same instances sees the paths written here.
        /// </summary>
        private readonly ThemeContext _themeContext;
        private readonly StylesContext _stylesContext;
        private readonly PersonsContext _personsContext;
        private readonly ExcelParserContext _excelParserContext;
        private readonly XlsxDocumentPropertiesParserContext _xlsxDocumentPropertiesParserContext;

        public ArchivePartPathsIdentifierParser(
            ThemeContext themeContext,
            StylesContext stylesContext,
            PersonsContext personsContext,
            ExcelParserContext excelParserContext,
            XlsxDocumentPropertiesParserContext xlsxDocumentPropertiesParserContext,
            IXmlDocumentService xmlDocumentService,
            ProgressTracker progressTracker) : base(xmlDocumentService, progressTracker)
        {
            _themeContext = themeContext;
            _stylesContext = stylesContext;
            _personsContext = personsContext;
            _excelParserContext = excelParserContext;
            _xlsxDocumentPropertiesParserContext = xlsxDocumentPropertiesParserContext;
            
            // The seven handlers test seven different content types and write seven different
            // properties. At most one of them therefore acts on any given part, whatever the
            // registration order.
            Handlers.Add(HandlePathToThemePart);
            Handlers.Add(HandlePathToStylesPart);
            Handlers.Add(HandlePathToSharedStringsPart);
            Handlers.Add(HandlePathToCoreDocumentPropertiesPart);
            Handlers.Add(HandlePathToExtendedDocumentPropertiesPart);
            Handlers.Add(HandlePathToCustomDocumentPropertiesPart);
            Handlers.Add(HandlePathToPersonPart);
        }

        /// <summary>
        /// Example: with BaseArchivePath "C:\work\book" and relativePath "xl\theme\theme1.xml", the
        /// theme context receives "C:\work\book\xl\theme\theme1.xml". Only one theme path is kept,
        /// so a second theme part overwrites the first.
        /// </summary>
        private void HandlePathToThemePart(string relativePath, string contentType)
        {
            if (contentType == "application/vnd.openxmlformats-officedocument.theme+xml")
            {
                var path = Path.Combine(BaseArchivePath, relativePath);
                _themeContext.OriginalThemeFilePath = path;
            }
        }
        
        private void HandlePathToStylesPart(string relativePath, string contentType)
        {
            if (contentType == "application/vnd.openxmlformats-officedocument.spreadsheetml.styles+xml")
            {
                var path = Path.Combine(BaseArchivePath, relativePath);
                _stylesContext.StylesPath = path;
            }
        }
        
        /// <summary>
        /// SharedStringsPath is only set when the package declares a part of this type. If it
        /// declares none, this class leaves the property untouched.
        /// </summary>
        private void HandlePathToSharedStringsPart(string relativePath, string contentType)
        {
            if (contentType == "application/vnd.openxmlformats-officedocument.spreadsheetml.sharedStrings+xml")
            {
                var path = Path.Combine(BaseArchivePath, relativePath);
                _excelParserContext.SharedStringsPath = path;
            }
        }
        
        /// <summary>
        /// The three document property handlers fill separate properties on the same context, one
        /// each for core, extended and custom properties, so any subset of them can be present.
        /// </summary>
        private void HandlePathToCoreDocumentPropertiesPart(string relativePath, string contentType)
        {
            if (contentType == "application/vnd.openxmlformats-package.core-properties+xml")
            {
                var path = Path.Combine(BaseArchivePath, relativePath);
                _xlsxDocumentPropertiesParserContext.CorePropertiesFilePath = path;
            }
        }
        
        private void HandlePathToExtendedDocumentPropertiesPart(string relativePath, string contentType)
        {
            if (contentType == "application/vnd.openxmlformats-officedocument.extended-properties+xml")
            {
                var path = Path.Combine(BaseArchivePath, relativePath);
                _xlsxDocumentPropertiesParserContext.ExtendedPropertiesFilePath = path;
            }
        }
        
        private void HandlePathToCustomDocumentPropertiesPart(string relativePath, string contentType)
        {
            if (contentType == "application/vnd.openxmlformats-officedocument.custom-properties+xml")
            {
                var path = Path.Combine(BaseArchivePath, relativePath);
                _xlsxDocumentPropertiesParserContext.CustomPropertiesFilePath = path;
            }
        }
        
        /// <summary>
        /// The person part uses an Excel-specific content type rather than an officedocument one,
        /// and its path goes to the persons context.
        /// </summary>
        private void HandlePathToPersonPart(string relativePath, string contentType)
        {
            if (contentType == "application/vnd.ms-excel.person+xml")
            {
                var path = Path.Combine(BaseArchivePath, relativePath);
                _personsContext.PersonPath = path;
            }
        }
    }
}
