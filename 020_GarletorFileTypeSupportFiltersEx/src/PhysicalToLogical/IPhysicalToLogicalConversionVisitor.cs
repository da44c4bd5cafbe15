/*
 * Declares the visitor that pairs physical Excel objects with logical markup. Each Visit method
 * takes the physical object as IExcelPhysicalVisitable and a logical wrapper as
 * IExcelLogicalMarkup. The interface also extends IExcelPhysicalVisitable, so every implementation
 * must itself provide both Accept overloads, including the one that takes this visitor type and a
 * ResourceWrapper.
 */
using Garletor.FileTypeSupport.Filters.Excel.DataContainer.Logical;
using Garletor.FileTypeSupport.Filters.Excel.DataContainer.Physical;
using Garletor.FileTypeSupport.Filters.Excel.Factory;

namespace Garletor.FileTypeSupport.Filters.Excel.PhysicalToLogical
{
    /// <summary>
    /// This interface is implemented by the Physical to logical visitor
    /// This interface has the definition of all the different visit method that 
    /// will be implemented by the actual class.
    /// </summary>
    public interface IPhysicalToLogicalConversionVisitor : IExcelPhysicalVisitable
    {
        #region XLS 2007 Visit methods

        /// <summary>
        /// Collection-level visit; the same logical collection is handled by VisitLogicalCollection
        /// in IExcelBuildOutputVisitor.
        /// </summary>
        void VisitObjectCollection(IExcelPhysicalVisitable documentCollectionObj, IExcelLogicalMarkup documentCollectionWrapperObj);

        /// <summary>
        /// The workbook visit has no counterpart in IExcelBuildOutputVisitor or IDualVisitor, so it
        /// exists only on this physical-to-logical side.
        /// </summary>
        void VisitWorkBook(IExcelPhysicalVisitable workSheetObj, IExcelLogicalMarkup workSheetWrapperObj);

        void VisitWorkSheet(IExcelPhysicalVisitable workSheetObj, IExcelLogicalMarkup workSheetWrapperObj);

        void VisitMacroSheet(IExcelPhysicalVisitable macroSheetObj, IExcelLogicalMarkup macroSheetWrapperObj);

        void VisitHeaderFooter(IExcelPhysicalVisitable headerFooter, IExcelLogicalMarkup headerFooterWrapperObj);

        void VisitCell(IExcelPhysicalVisitable cellObj, IExcelLogicalMarkup cellWrapperObj);

        void VisitOLEObject(IExcelPhysicalVisitable documentCollection, IExcelLogicalMarkup OLEWrapperObj);

        void VisitComment(IExcelPhysicalVisitable commentObj, IExcelLogicalMarkup commentWrapperObj);

        void VisitShapeGroup(IExcelPhysicalVisitable shapeGroupObj, IExcelLogicalMarkup shapeGroupWrapperObj);

        void VisitShape(IExcelPhysicalVisitable shapeObj, IExcelLogicalMarkup shapeWrapperObj);

        void VisitTextBox(IExcelPhysicalVisitable textBoxObj, IExcelLogicalMarkup textBoxWrapperObj);

        void VisitWordArt(IExcelPhysicalVisitable wordArtObj, IExcelLogicalMarkup wordArtWrapperObj);

        void VisitConnectionShape(IExcelPhysicalVisitable cxnShapeObj, IExcelLogicalMarkup cxnShapeWrapperObj);

        void VisitPicture(IExcelPhysicalVisitable pictureObj, IExcelLogicalMarkup pictureWrapperObj);

        void VisitChart(IExcelPhysicalVisitable chartObj, IExcelLogicalMarkup chartWrapperObj);

        void VisitSmartArt(IExcelPhysicalVisitable smartArtObj, IExcelLogicalMarkup smartArtWrapperObj);

        /// <summary>
        /// VisitDrawing likewise exists only in this interface; neither logical visitor declares a
        /// drawing visit.
        /// </summary>
        void VisitDrawing(IExcelPhysicalVisitable drawingObj, IExcelLogicalMarkup drawingWrapperObj);

        void VisitChartSheet(IExcelPhysicalVisitable chartSheetObj, IExcelLogicalMarkup ChartSheetWrapperObj);

        void VisitDataValidation(IExcelPhysicalVisitable dataValidationObj, IExcelLogicalMarkup dataValidationWrapperObj);

        void VisitDocProperty(IExcelPhysicalVisitable docProperty, IExcelLogicalMarkup docPropertyWrapperObj);

        /// <summary>
        /// No physical visits are declared for several kinds that IExcelBuildOutputVisitor does
        /// visit, such as hyperlink properties, alt text, chart labels, header/footer summaries and
        /// equations.
        /// </summary>
        void VisitSlicer(IExcelPhysicalVisitable slicer, IExcelLogicalMarkup slicerWrapperObj);
        #endregion
    }
}
