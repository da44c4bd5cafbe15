using System.Collections;
using Garletor.FileTypeSupport.Filters.Excel.DataContainer.Logical.ComponentsWrapper;
using Garletor.FileTypeSupport.Filters.Excel.BuildOutputVisitor;
using Garletor.FileTypeSupport.Filters.Excel.DataContainer.Physical.Components;
using Garletor.FileTypeSupport.Filters.Excel.DataContainer.Physical.FileSystem;
using Garletor.FileTypeSupport.Filters.Excel.ExcelFile.DataContainer.Logical.ContentStreamWrapper;
using Garletor.FileTypeSupport.Filters.Excel.PlugInFilter.FileWriterAndPreviewFileWriter;
using Garletor.FileTypeSupport.Framework.NativeApi;

namespace Garletor.FileTypeSupport.Filters.Excel.DataContainer.Logical.Sheet
{
    /// <summary>
    /// A wrapper class around a logical chart sheet
    /// </summary>
    public class ChartSheetWrapper : SheetWrapper
    {
        #region Fields (3)

        private ChartSummaryWrapper _chartSummary;
        private ChartSheet _chartSheet;

        private string _previousCollection;

        #endregion Fields

        #region Properties (3)

        /// <summary>
        /// Gets or sets the chart sheet.
        /// </summary>
        /// <value> The chart sheet. </value>
        public ChartSheet ChartSheet
        {
            get { return _chartSheet; }
            set { _chartSheet = value; }
        }

        /// <summary>
        /// Gets or sets the chart summary.
        /// </summary>
        /// <value> The chart summary. </value>
        public ChartSummaryWrapper ChartSummary
        {
            get { return _chartSummary; }
            set { _chartSummary = value; }
        }

        /// <summary>
        /// Gets or sets the previous collection.
        /// </summary>
        /// <value> The previous collection. </value>
        public string PreviousCollection
        {
            get { return _previousCollection; }
            set { _previousCollection = value; }
        }

        #endregion Properties

        #region Constructors (2)

        /// <summary>
        /// Default constructor
        /// </summary>
        public ChartSheetWrapper()
        {
        }

        /// <summary>
        /// Constructor with a worksheet summary
        /// </summary>
        /// <param name="workSheetSummary">work sheet summary</param>
        public ChartSheetWrapper( WorkSheetSummary workSheetSummary )
        {
            // With a null summary every inherited field keeps its default, and SheetName stays
            // null.
            if ( workSheetSummary != null )
            {
                FileName = workSheetSummary.FileName;
                IsHidden = workSheetSummary.IsHidden;
                RId = workSheetSummary.RId;
                // SheetName is set only when the summary has a name. Otherwise it stays null and
                // ReturnChildWrapperList leaves it out.
                if ( workSheetSummary.SheetName != null )
                    SheetName = new StringContentWrapper( workSheetSummary.SheetName, "name" );
                SheetOrder = workSheetSummary.SheetOrder;
                // The summary object itself is stored, not copied, so later changes to it are seen
                // through SheetSummary.
                SheetSummary = workSheetSummary;
            }
        }

        #endregion Constructors

        #region Methods (9)

        /// <summary>
        /// virtual accept method, this method will accept a dual visitor object
        /// </summary>
        /// <param name="dualVisitor">dual visitor</param>
        /// <param name="trgChartSheetWrapper">target chart sheet wrapper</param>
        public override void Accept( IDualVisitor dualVisitor, IExcelLogicalMarkup trgChartSheetWrapper )
        {
            // The target is cast to ChartSheetWrapper. A target of any other wrapper type throws
            // InvalidCastException. A null target is passed on as null.
            if ( dualVisitor != null )
                dualVisitor.VisitChartSheet( this, (ChartSheetWrapper) trgChartSheetWrapper );
        }

        /// <summary>
        /// virtual accept method, this method will accept a visitor object
        /// </summary>
        /// <param name="wrapperVisitor">visitor</param>
        public override void Accept( IExcelBuildOutputVisitor wrapperVisitor )
        {
            // A null visitor is ignored and nothing happens.
            if ( wrapperVisitor != null )
                wrapperVisitor.VisitChartSheet( this );
        }

        /// <summary>
        /// Returns xml representation of the start tag
        /// </summary>
        /// <returns>xml string</returns>
        public override string GetStartTagContent()
        {
            string xml = "<chartsheet>";
            return xml;
        }

        /// <summary>
        /// Gets the start tag display text
        /// </summary>
        /// <returns>start tag display text</returns>
        public override string GetStartTagDisplayText()
        {
            return "chartsheet";
        }

        /// <summary>
        /// Returns the end tag content
        /// </summary>
        /// <returns>end tag content</returns>
        public override string GetEndTagContent()
        {
            return "</chartsheet>";
        }

        /// <summary>
        /// Gets the end tag display text
        /// </summary>
        /// <returns>end tag display text</returns>
        public override string GetEndTagDisplayText()
        {
            return "chartsheet";
        }

        /// <summary>
        /// Returns the children in an ArrayList
        /// </summary>
        /// <returns>The children in an ArrayList</returns>
        public override ArrayList ReturnChildWrapperList()
        {
            // The list is rebuilt on every call, so changing it does not change the wrapper's own
            // collections.
            ArrayList lst = new ArrayList( );
            // Children are added in a fixed order: name, hyperlink, headers, shapes, validations,
            // embedded objects, footers. Any part that is null is skipped.
            if ( SheetName != null )
                lst.Add( SheetName );
            if ( SheetHyperlink != null )
                lst.Add( SheetHyperlink );
            // A chart sheet adds no cell collection here, so cell wrappers never show up in its
            // child list.
            if ( HeaderCollection != null )
                lst.AddRange( HeaderCollection );
            
            // add shapes to the Collection
            if ( ShapeCollection != null )
                lst.AddRange( ShapeCollection );
            
            if ( DataValidationsWrapper != null )
                lst.Add( DataValidationsWrapper );
            
            // add ole wrappers
            if ( OleSummaryWrapperCollection != null )
                lst.AddRange( OleSummaryWrapperCollection );

            if ( FooterCollection != null )
                lst.AddRange( FooterCollection );
            
            return lst;
        }

        /// <summary>
        /// This context identifier is fixed and does not depend on the sheet's contents.
        /// </summary>
        public override string ContextType( )
        {
            return "garletor:chartsheet";
        }

        /// <summary>
        /// Chart sheets always report an informational context purpose.
        /// </summary>
        public override ContextPurpose ContextPurposeType( )
        {
            return ContextPurpose.Information;
        }

        #endregion Methods
    }
}
