using System.Collections;
using Garletor.FileTypeSupport.Filters.Excel.DataContainer.Physical.Components;
using Garletor.FileTypeSupport.Filters.Excel.DataContainer.Physical.FileSystem;
using Garletor.FileTypeSupport.Filters.Excel.ExcelFile.DataContainer.Logical.ContentStreamWrapper;
using Garletor.FileTypeSupport.Filters.Excel.BuildOutputVisitor;
using Garletor.FileTypeSupport.Filters.Excel.PlugInFilter.FileWriterAndPreviewFileWriter;

namespace Garletor.FileTypeSupport.Filters.Excel.DataContainer.Logical.Sheet
{
    /// <summary>
    /// A wrapper class around a logical macro sheet
    /// </summary>
    public class MacroSheetWrapper : SheetWrapper
    {
        /// <summary>
        /// Adds cell wrapper to the collection
        /// </summary>
        /// <param name="newObj">wrapper to be added</param>
        public override void AddCellWrapper( BaseComponentWrapper newObj )
        {
            // The collection is created the first time a cell is added, so CellCollection stays
            // null on a sheet with no cells.
            if ( CellCollection == null )
                CellCollection = new ArrayList();
            // Cells are kept in the order they were added. No sorting is done, unlike the
            // worksheet ordering.
            CellCollection.Add( newObj );
        }

        #region Fields (4)

        private MacroSheet _macroSheet;

        private string _previousCollection;

        private bool _function;

        #endregion Fields

        #region Properties (3)

        /// <summary>
        /// Gets or sets the macro sheet.
        /// </summary>
        /// <value> The macro sheet. </value>
        public MacroSheet MacroSheet
        {
            get { return _macroSheet; }
            set { _macroSheet = value; }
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

        /// <summary>
        /// Gets or sets a value indicating whether function.
        /// </summary>
        /// <value> <c>true</c> if function; otherwise, <c>false</c>. </value>
        public bool Function
        {
            get { return _function; }
            set { _function = value; }
        }

        #endregion Properties

        #region Constructors (2)

        /// <summary>
        /// Default constructor
        /// </summary>
        public MacroSheetWrapper()
        {
        }

        /// <summary>
        /// Constructor with a worksheet summary
        /// </summary>
        /// <param name="workSheetSummary">work sheet summary object</param>
        public MacroSheetWrapper( WorkSheetSummary workSheetSummary )
        {
            // With a null summary every inherited field keeps its default, and SheetName stays
            // null.
            if ( workSheetSummary != null )
            {
                FileName = workSheetSummary.FileName;
                IsHidden = workSheetSummary.IsHidden;
                RId = workSheetSummary.RId;
                // SheetName is set only when the summary has a name, so a nameless sheet gives no
                // name child.
                if ( workSheetSummary.SheetName != null )
                    SheetName = new StringContentWrapper( workSheetSummary.SheetName, "name" );
                SheetOrder = workSheetSummary.SheetOrder;
                SheetSummary = workSheetSummary;
            }
        }

        #endregion Constructors

        #region Methods (6)

        /// <summary>
        /// virtual accept method, this method will accept a visitor object
        /// </summary>
        /// <param name="wrapperVisitor">visitor</param>
        public override void Accept( IExcelBuildOutputVisitor wrapperVisitor )
        {
            // A null visitor is ignored.
            if ( wrapperVisitor != null )
                wrapperVisitor.VisitMacroSheet( this );
        }

        /// <summary>
        /// virtual accept method, this method will accept a dual visitor object
        /// </summary>
        /// <param name="dualVisitor">dual visitor</param>
        /// <param name="trgWkSheetWrapper">target worksheet wrapper</param>
        public override void Accept( IDualVisitor dualVisitor, IExcelLogicalMarkup trgWkSheetWrapper )
        {
            // The target is cast to MacroSheetWrapper. A target of any other wrapper type throws
            // InvalidCastException.
            if ( dualVisitor != null )
                dualVisitor.VisitMacroSheet( this, (MacroSheetWrapper) trgWkSheetWrapper );
        }

        /// <summary>
        /// Returns xml representation of the start tag
        /// </summary>
        /// <returns> xml representation </returns>
        public override string GetStartTagContent()
        {
            return "<macrosheet>";
        }

        /// <summary>
        /// Gets the start tag display text
        /// </summary>
        /// <returns> start tag representation </returns>
        public override string GetStartTagDisplayText()
        {
            return "macrosheet";
        }

        /// <summary>
        /// Returns the end tag content
        /// </summary>
        /// <returns> end tag representation </returns>
        public override string GetEndTagContent()
        {
            return "</macrosheet>";
        }

        /// <summary>
        /// Gets the end tag display text
        /// </summary>
        /// <returns> end tag display text </returns>
        public override string GetEndTagDisplayText()
        {
            return "macrosheet";
        }

        /// <summary>
        /// Returns the children in an ArrayList
        /// </summary>
        /// <returns>The children in an ArrayList</returns>
        public override ArrayList ReturnChildWrapperList()
        {
            // A new list is built on each call. Children come in a fixed order: name, hyperlink,
            // headers, cells, shapes, validations, embedded objects, footers.
            ArrayList lst = new ArrayList( );
            if ( SheetName != null )
                lst.Add( SheetName );
            if ( SheetHyperlink != null )
                lst.Add( SheetHyperlink );
            if ( HeaderCollection != null )
                lst.AddRange( HeaderCollection );
            // Cells come before shapes here, so reordering these blocks changes the walk order.
            if ( CellCollection != null )
                lst.AddRange( CellCollection );
            
            // add shapes to the Collection
            if ( ShapeCollection != null )
                lst.AddRange( ShapeCollection );

            if ( DataValidationsWrapper != null )
                lst.Add( DataValidationsWrapper );
            
            // add ole wrappers
            if ( OleSummaryWrapperCollection != null )
                lst.AddRange( OleSummaryWrapperCollection );
            
            // Footers are always last among the children.
            if ( FooterCollection != null )
                lst.AddRange( FooterCollection );

            return lst;
        }

        #endregion Methods
    }
}
