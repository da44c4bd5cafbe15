/*
 * Declares the paired visitor reached through IExcelLogicalVisitable.Accept(IDualVisitor,
 * IExcelLogicalMarkup), where the second argument is a target wrapper. Every method takes a source
 * wrapper and a target wrapper in the same call. An implementation can therefore read one and
 * write or compare the other without keeping its own lookup between them.
 */
using Garletor.FileTypeSupport.Filters.Excel.DataContainer.Logical;

namespace Garletor.FileTypeSupport.Filters.Excel.PlugInFilter.FileWriterAndPreviewFileWriter
{
    public interface IDualVisitor
    {
        #region These methods are for visiting the XLS 2007 wrapper objects

        /// <summary>
        /// This is the only method typed with the concrete DocumentCollectionWrapper rather than
        /// IExcelLogicalMarkup, so callers must already hold collection wrappers of that class for
        /// both source and target.
        /// </summary>
        void VisitWrapperCollection(DocumentCollectionWrapper srcCollectionWrapper, DocumentCollectionWrapper tgtCollectionWrapper);

        void VisitWorkSheet(IExcelLogicalMarkup srcworkSheetWrapper, IExcelLogicalMarkup tgtworkSheetWrapper);

        void VisitMacroSheet(IExcelLogicalMarkup srcmacroSheetWrapper, IExcelLogicalMarkup tgtmacroSheetWrapper);

        void VisitHeaderFooter(IExcelLogicalMarkup srcheaderFooterWrapper, IExcelLogicalMarkup tgtheaderFooterWrapper);

        /// <summary>
        /// Header/footer summaries get a dual visit here and a single visit in
        /// IExcelBuildOutputVisitor, but no physical-to-logical visit.
        /// </summary>
        void VisitHeaderFooterSummary(IExcelLogicalMarkup srcheaderFooterSummaryWrapper, IExcelLogicalMarkup tgtheaderFooterSummaryWrapper);

        void VisitCell(IExcelLogicalMarkup srcCellWrapper, IExcelLogicalMarkup tgtCellWrapper);
        
        void VisitOLEObject(IExcelLogicalMarkup srcOLEWrapper,IExcelLogicalMarkup tgtOLEWrapper);

        void VisitComment(IExcelLogicalMarkup srcCommentWrapper, IExcelLogicalMarkup tgtCommentWrapper);

        void VisitShapeGroup(IExcelLogicalMarkup srcShapeGroupWrapper, IExcelLogicalMarkup tgtShapeGroupWrapper);

        void VisitShape(IExcelLogicalMarkup srcShapeWrapper, IExcelLogicalMarkup tgtShapeWrapper);

        void VisitTextBox(IExcelLogicalMarkup srcTextBoxWrapper, IExcelLogicalMarkup tgtTextBoxWrapper);

        void VisitWordArt(IExcelLogicalMarkup srcWordWrapper, IExcelLogicalMarkup tgtWordWrapper);

        void VisitPicture(IExcelLogicalMarkup srcPictureWrapper, IExcelLogicalMarkup tgtPictureWrapper);

        void VisitChart(IExcelLogicalMarkup srcChartWrapper, IExcelLogicalMarkup tgtChartWrapper);

        void VisitSmartArt(IExcelLogicalMarkup srcSmarArtWrapper, IExcelLogicalMarkup tgtSmartArtWrapper);

        void VisitChartSheet(IExcelLogicalMarkup srcchartSheetWrapper, IExcelLogicalMarkup tgtchartSheetWrapper);

        void VisitConnectionShape(IExcelLogicalMarkup srcConnectionShapeWrapper, IExcelLogicalMarkup tgtConnectionShapeWrapper);

        void VisitDataValidation(IExcelLogicalMarkup srcdataValidationWrapper, IExcelLogicalMarkup tgtdataValidationWrapper);

        /// <summary>
        /// Block-level pair for a group of validations, matching VisitDataValidationBlock in
        /// IExcelBuildOutputVisitor; VisitDataValidation above handles one entry.
        /// </summary>
        void VisitDataValidations(IExcelLogicalMarkup srcDataValidationsWrapper, IExcelLogicalMarkup tgtDataValidationsWrapper);

        void VisitDocProperty(IExcelLogicalMarkup srcDocPropertyWrapper, IExcelLogicalMarkup tgtDocPropertyWrapper);

        void VisitSlicer(IExcelLogicalMarkup srcSlicerWrapper, IExcelLogicalMarkup tgtSlicerWrapper);

        #endregion
    }
}
