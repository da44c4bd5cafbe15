/*
 * Writes relationship files for diagram data model parts. It reuses the illustration relationships
 * writer base class and supplies, as the illustration files to process, the diagram data model
 * relative paths collected in the drawing writer context.
 */
using System.Collections.Generic;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Services;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Excel.Writer.Drawings;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Excel.Writer.Formulas;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Excel.Writer.Diagrams
{
    internal class DiagramsDataModelRelsWriter : IllustrationsRelationshipsWriter
    {
        private readonly DrawingWriterContext _drawingWriterContext;

        public DiagramsDataModelRelsWriter(DrawingWriterContext drawingWriterContext,
            IllustrationHyperlinksContext illustrationHyperlinksContext,
            ExcelWriterContext excelWriterContext,
            IFileService fileService,
            IXmlDocumentService xmlDocumentService,
            SheetNameFormulaUpdater sheetNameFormulaUpdater)
            : base(illustrationHyperlinksContext,
                excelWriterContext,
                fileService,
                xmlDocumentService,
                sheetNameFormulaUpdater)
        {
            _drawingWriterContext = drawingWriterContext;
        }

        /// <summary>
        /// Returns the same path collection that DiagramsWriter uses, so the data model files and
        /// their relationship files are driven by one list.
        /// </summary>
        protected override IEnumerable<string> GetIllustrationFilesRelativePaths()
        {
            return _drawingWriterContext.DiagramDataModelFilesRelativePaths;
        }
    }
}
