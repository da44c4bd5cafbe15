/*
 * Declares the single-object visitor that IExcelLogicalVisitable.Accept(IExcelBuildOutputVisitor)
 * receives, with one Visit method per kind of logical markup. Every method takes the object only
 * as IExcelLogicalMarkup, so the method that is called is what tells an implementation which kind
 * it holds, and reaching kind-specific members needs a cast. Unlike IDualVisitor, no target
 * counterpart is passed, so any output state has to live in the implementing visitor between
 * calls.
 */
using Garletor.FileTypeSupport.Filters.Excel.DataContainer.Logical;

namespace Garletor.FileTypeSupport.Filters.Excel.BuildOutputVisitor
{
    /// <summary>
    /// This is the definition of different function which will get invoke form ExceWriter only
    /// This very much similar to Visitor pattern in which the acceptor class will call visit method for different 
    /// kind of object in this case they are wrapper objects.
    /// </summary>
    public interface IExcelBuildOutputVisitor
    {
        /// <summary>
        /// Visit for the top-level logical collection; the physical-to-logical and dual visitors
        /// call their matching methods VisitObjectCollection and VisitWrapperCollection.
        /// </summary>
        void VisitLogicalCollection(IExcelLogicalMarkup docCollecWrapperObj);

        void VisitWorkSheet(IExcelLogicalMarkup workSheetWrapperObj);

        void VisitMacroSheet(IExcelLogicalMarkup macroSheetWrapperObj);

        void VisitChartSheet(IExcelLogicalMarkup chartSheetWrapperObj);

        void VisitCell(IExcelLogicalMarkup workSheetWrapperObj);

        void VisitHeaderFooter(IExcelLogicalMarkup headerFooterWrapperObj);

        void VisitComment(IExcelLogicalMarkup commentWrapper);

        void VisitShape(IExcelLogicalMarkup workSheetWrapperObj);

        void VisitChart(IExcelLogicalMarkup chartWrapperObj);

        void VisitSmartArt(IExcelLogicalMarkup smartArtWrapperObj);

        void VisitWordArt(IExcelLogicalMarkup wordArtWrapperObj);

        void VisitHyperlinkProperty(IExcelLogicalMarkup hyperLinkWrapperObj);

        void VisitOLEObject(IExcelLogicalMarkup OLEWrapperObj);

        void VisitShapeGroup(IExcelLogicalMarkup shapeGroupWrapperObj);

        void VisitTextBox(IExcelLogicalMarkup textBoxWrapper);

        void VisitPicture(IExcelLogicalMarkup pictureWrapper);

        void VisitConnectionShape(IExcelLogicalMarkup connectionShapeWrapper);

        /// <summary>
        /// Block-level visit for a group of data validations, while VisitDataValidation below takes
        /// a single entry; IDualVisitor keeps the same split as VisitDataValidations and
        /// VisitDataValidation.
        /// </summary>
        void VisitDataValidationBlock(IExcelLogicalMarkup dataValidationsWrapper);

        void VisitDataValidation(IExcelLogicalMarkup dataValidationWrapper);

        void VisitAltTextProperties(IExcelLogicalMarkup altTextPropertyWrapper);

        /// <summary>
        /// Block counterpart of VisitHyperlinkProperty, declared as a separate method.
        /// </summary>
        void VisitHyperlinkPropertyBlock(IExcelLogicalMarkup hlinkBlockWrapper);

        void VisitChartLabelWrapper(IExcelLogicalMarkup chartLabelWrapper);

        void VisitSmartArtDataWrapper(IExcelLogicalMarkup smartArtDataWrapper);

        void VisitHeaderFooterSummary(IExcelLogicalMarkup headerFooterSummayWrapper);

        void VisitStringContentWrapper(IExcelLogicalMarkup stringContentWrapper);

        void VisitSymbolWrapper(IExcelLogicalMarkup stringContentWrapper);

        void VisitDocPropertyWrapper(IExcelLogicalMarkup docPropertyWrapper);

        void VisitSlicerWrapper(IExcelLogicalMarkup slicerWrapper);

        void VisitEquation(IExcelLogicalMarkup equationWrapper);
    }
}
