/*
 * Specializes the shared illustration relationships writer for drawings: every constructor
 * dependency except the drawing context goes to the base class, and the single override supplies
 * the drawing file paths the base works over.
 */
using System.Collections.Generic;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Services;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Excel.Writer.Formulas;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Excel.Writer.Drawings
{
    internal class DrawingsRelationshipsWriter : IllustrationsRelationshipsWriter
    {
        /// <summary>
        /// Holds the source of the drawing file paths, kept here because the base constructor does
        /// not receive it.
        /// </summary>
        private readonly DrawingWriterContext _drawingWriterContext;

        public DrawingsRelationshipsWriter(DrawingWriterContext drawingWriterContext,
            IllustrationHyperlinksContext illustrationHyperlinksContext, ExcelWriterContext excelWriterContext,
            IFileService fileService, IXmlDocumentService xmlDocumentService, SheetNameFormulaUpdater sheetNameFormulaUpdater)
            : base(illustrationHyperlinksContext, excelWriterContext, fileService, xmlDocumentService, sheetNameFormulaUpdater)
        {
            _drawingWriterContext = drawingWriterContext;
        }

        /// <summary>
        /// Hands back the context's property value directly, with no copy or filtering.
        /// </summary>
        protected override IEnumerable<string> GetIllustrationFilesRelativePaths()
        {
            return _drawingWriterContext.DrawingFilesRelativePaths;
        }
    }
}
