/*
 * Holds the logical content of one worksheet and hands its child wrappers to build-output and dual
 * visitors. Cells passed to AddCellWrapper are grouped by starting row or column in a sorted list,
 * as chosen by CellsAndShapesOnWorksheetOrder, and GetCellCollection later flattens those groups
 * into CellCollection in the chosen reading order and empties them. ReturnChildWrapperList and
 * ReturnBackwardList build the child list from the header, cell-shape, validation,
 * embedded-object, footer and slicer collections. The first list can also start with the sheet
 * name and hyperlink. Set the order before adding cells, because grouping by row or by column
 * happens at add time.
 */
using System;
using System.Collections;
using Garletor.FileTypeSupport.Filters.Excel.DataContainer.Logical.ComponentsWrapper;
using Garletor.FileTypeSupport.Filters.Excel.DataContainer.Physical.Components;
using Garletor.FileTypeSupport.Filters.Excel.DataContainer.Physical.FileSystem;
using Garletor.FileTypeSupport.Filters.Excel.ExcelFile.DataContainer.Logical.ContentStreamWrapper;
using Garletor.FileTypeSupport.Filters.Excel.BuildOutputVisitor;
using Garletor.FileTypeSupport.Filters.Excel.PlugInFilter.FileWriterAndPreviewFileWriter;
using Garletor.FileTypeSupport.Framework.NativeApi;

namespace Garletor.FileTypeSupport.Filters.Excel.DataContainer.Logical.Sheet
{
    /// <summary>
    /// A wrapper class around a logical worksheet
    /// </summary>
    public class WorksheetWrapper : SheetWrapper
    {
        #region Fields (10)

        private WorkSheet _workSheet;

        private string _previousCollection;
        /// <summary>
        /// Gets or sets the cell shape collection.
        /// </summary>
        /// <value>The cell shape collection.</value>
        public System.Collections.ArrayList CellShapeCollection
        {
            get { return _cellShapeCollection; }
            set { _cellShapeCollection = value; }
        }

        /// <summary>
        /// Adds slicer wrapper to the Collection
        ///</summary>
        ///<param name="newObj">
        /// new wrapper to be added
        ///</param>
        public override void AddslicerWrapper(BaseComponentWrapper newObj)
        {
            // The list is created on first use, so a worksheet with no slicers keeps a null
            // collection, and ReturnChildWrapperList skips it.
            if ( _slicerWrapperCollection == null )
               _slicerWrapperCollection = new ArrayList();
            _slicerWrapperCollection.Add( newObj );
        }

        /// <summary>
        /// Groups the wrapper under its starting row for the two by-row orders, or under its
        /// starting column for the two by-column orders. Within a group, wrappers stay in the order
        /// they were added. For any other order value the wrapper is not stored at all.
        /// CollectCoordinates runs first because FromRow and FromCol are read right after it.
        /// </summary>
        public override void AddCellWrapper( BaseComponentWrapper newObj )
        {

            newObj.CollectCoordinates();
            if(_cellsAndShapesOnWorksheetOrder == ExtractionOrder.TopLeftBottomRightByRow || _cellsAndShapesOnWorksheetOrder == ExtractionOrder.TopRightBottomLeftByRow)
            {
                // The key check keeps SortedList.Add from throwing on a duplicate key. A second
                // cell in the same row is appended to that row's existing group instead.
                if( _tempCellCollection.ContainsKey( newObj.FromRow ))
{
                    ArrayList rowCollection = (ArrayList) _tempCellCollection[ newObj.FromRow ];
                    rowCollection.Add( newObj );
                }
                else
                {
                    ArrayList newrowCollection = new ArrayList();
                    newrowCollection.Add( newObj );
                    _tempCellCollection.Add( newObj.FromRow, newrowCollection );
                    _tempListCellCollection.Add( newrowCollection );
                }
            }else if( _cellsAndShapesOnWorksheetOrder == ExtractionOrder.TopLeftBottomRightByCol || _cellsAndShapesOnWorksheetOrder == ExtractionOrder.TopRightBottomLeftByCol)
            {
                // Same grouping as the row branch, but keyed on the starting column, so each group
                // holds one column's wrappers.
                if( _tempCellCollection.ContainsKey( newObj.FromCol ))
{
                    ArrayList rowCollection = (ArrayList) _tempCellCollection[ newObj.FromCol ];
                    rowCollection.Add( newObj );
                }
                else
                {
                    ArrayList newrowCollection = new ArrayList();
                    newrowCollection.Add( newObj );
                    _tempCellCollection.Add( newObj.FromCol, newrowCollection );
                    _tempListCellCollection.Add( newrowCollection );
                }
            }                        

        }
        /// <summary>
        /// When no grouped cells are pending, returns CellCollection unchanged, which may be null
        /// or a list built by an earlier call. Otherwise it replaces CellCollection with a list
        /// built from the pending groups. Cells added after a build therefore produce a new list
        /// holding only those later cells.
        /// </summary>
        public System.Collections.ArrayList GetCellCollection()
        {
            if(_tempCellCollection.Count==0)
                return(CellCollection);
            if( _cellsAndShapesOnWorksheetOrder == ExtractionOrder.TopLeftBottomRightByRow)
                this.ConstructCellList_TLBRR();
            else if(_cellsAndShapesOnWorksheetOrder == ExtractionOrder.TopRightBottomLeftByRow)
                this.ConstructCellList_TRBLR();
            else if(_cellsAndShapesOnWorksheetOrder == ExtractionOrder.TopLeftBottomRightByCol)
                this.ConstructCellList_TLBRC();
            else if(_cellsAndShapesOnWorksheetOrder == ExtractionOrder.TopRightBottomLeftByCol)
                this.ConstructCellList_TRBLC();
            // Clearing the groups makes a repeat call return the list just built instead of
            // rebuilding it.
            _tempCellCollection.Clear();
            return(CellCollection);
        }

        /// <summary>
        /// Keys come out of the SortedList in ascending order, so rows are emitted top to bottom,
        /// each in insertion order. Example: adding C2, A1, B1 gives groups 1:[A1,B1] and 2:[C2],
        /// and the result is A1, B1, C2.
        /// </summary>
        private void ConstructCellList_TLBRR()
        {
            CellCollection =new System.Collections.ArrayList();
            System.Collections.IDictionaryEnumerator enumer = _tempCellCollection.GetEnumerator();
            while(enumer.MoveNext())
            {
                System.Collections.DictionaryEntry entry =(System.Collections.DictionaryEntry)enumer.Current;
                System.Collections.ArrayList col =(System.Collections.ArrayList)entry.Value;
                
                CellCollection.AddRange( col );
            }
            
        }

        /// <summary>
        /// Rows go in ascending order, but each row's group is reversed in place first. Example:
        /// row 1 holding [A1,B1] yields B1, A1. The reversal follows insertion order, not column
        /// numbers, so the output runs right to left only if cells were added left to right.
        /// </summary>
        private void ConstructCellList_TRBLR()
        {
            CellCollection =new System.Collections.ArrayList();
            System.Collections.IDictionaryEnumerator enumer = _tempCellCollection.GetEnumerator();
            while(enumer.MoveNext())
            {
                System.Collections.DictionaryEntry entry =(System.Collections.DictionaryEntry)enumer.Current;
                System.Collections.ArrayList col =(System.Collections.ArrayList)entry.Value;
                col.Reverse();
                CellCollection.AddRange( col );
            }
        }

        /// <summary>
        /// Same concatenation as the by-row build, but the groups are columns. Columns come out in
        /// ascending order, each keeping insertion order.
        /// </summary>
        private void ConstructCellList_TLBRC()
        {
            CellCollection =new System.Collections.ArrayList();
            System.Collections.IDictionaryEnumerator enumer = _tempCellCollection.GetEnumerator();
            while(enumer.MoveNext())
            {
                System.Collections.DictionaryEntry entry =(System.Collections.DictionaryEntry)enumer.Current;
                System.Collections.ArrayList col =(System.Collections.ArrayList)entry.Value;
                CellCollection.AddRange( col );
            }
            
        }

        /// <summary>
        /// Inserting each group at index 0 while walking keys in ascending order leaves the highest
        /// column first, and each column keeps its insertion order. Example: groups 1:[A1,A2] and
        /// 2:[B1] give B1, A1, A2.
        /// </summary>
        private void ConstructCellList_TRBLC()
        {
            CellCollection =new System.Collections.ArrayList();
            System.Collections.IDictionaryEnumerator enumer = _tempCellCollection.GetEnumerator();
            while(enumer.MoveNext())
            {
                System.Collections.DictionaryEntry entry =(System.Collections.DictionaryEntry)enumer.Current;
                System.Collections.ArrayList col =(System.Collections.ArrayList)entry.Value;
                CellCollection.InsertRange( 0, col );
            }
        }

        private bool _function;

        private System.Collections.ArrayList _cellShapeCollection;

        /// <summary>
        /// Defaults to row-by-row, top-left first, so AddCellWrapper groups by row unless a caller
        /// sets another order.
        /// </summary>
        private ExtractionOrder _cellsAndShapesOnWorksheetOrder = ExtractionOrder.TopLeftBottomRightByRow;

        private System.Collections.ArrayList _slicerWrapperCollection;
        #endregion Fields

        #region Properties (4)

        /// <summary>
        /// Gets or sets the ExtractionOrder _cellsAndShapesOnWorksheetOrder.
        /// </summary>
        /// <value>
        /// {TopLeftBottomRightByRow|TopRightBottomLeftByRow| TopLeftBottomRightByCol| TopRightBottomLeftByCol}
        /// </value>
        public ExtractionOrder CellsAndShapesOnWorksheetOrder
        {
            get { return _cellsAndShapesOnWorksheetOrder; }
            set { _cellsAndShapesOnWorksheetOrder = value; }
        }

        /// <summary>
        /// Gets or sets the work sheet.
        /// </summary>
        /// <value> The work sheet. </value>
        public WorkSheet WorkSheet
        {
            get { return _workSheet; }
            set { _workSheet = value; }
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
        /// initialise _tempCellCollection.
        /// </summary>
        /// <value> tempCellCollection. </value>
        private System.Collections.SortedList _tempCellCollection = new System.Collections.SortedList();

        private System.Collections.ArrayList _tempListCellCollection = new System.Collections.ArrayList();

        /// <summary>
        /// Default constructor
        /// </summary>
        public WorksheetWrapper()
        {
        }

        /// <summary>
        /// Defaults to true, so the sheet name is listed as a child unless a caller turns it off.
        /// </summary>
        private bool _translateSheetName = true;

        /// <summary>
        /// Has a setter only. It is read just by ReturnChildWrapperList.
        /// </summary>
        public bool TranslateSheetName
        {
            set { _translateSheetName = value; }
        }

        /// <summary>
        /// Constructor with a work sheet summary
        /// </summary>
        /// <param name="workSheetSummary">work sheet summary</param>
        public WorksheetWrapper( WorkSheetSummary workSheetSummary )
        {
            // With a null summary, the wrapper keeps default field values and no sheet name.
            if ( workSheetSummary != null )
            {
                FileName = workSheetSummary.FileName;
                IsHidden = workSheetSummary.IsHidden;
                RId = workSheetSummary.RId;
                // The sheet name is wrapped as string content under the "name" label, so it can be
                // listed as a child.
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
            if ( wrapperVisitor != null )
                wrapperVisitor.VisitWorkSheet( this );
        }

        /// <summary>
        /// virtual accept method, this method will accept a dual visitor object
        /// </summary>
        /// <param name="dualVisitor">dual visitor</param>
        /// <param name="trgWkSheetWrapper">target worksheet wrapper</param>
        public override void Accept( IDualVisitor dualVisitor, IExcelLogicalMarkup trgWkSheetWrapper )
        {
            // The target is cast to WorksheetWrapper, so a target of another wrapper type throws
            // InvalidCastException. A null target is passed through as null.
            if ( dualVisitor != null )
                dualVisitor.VisitWorkSheet( this, (WorksheetWrapper) trgWkSheetWrapper );
        }

        /// <summary>
        /// Returns xml representation of the start tag
        /// </summary>
        /// <returns>xml representation</returns>
        public override string GetStartTagContent()
        {
            string xml = "<worksheet>";
            return xml;
        }

        /// <summary>
        /// Gets the start tag display text
        /// </summary>
        /// <returns> start tag display text </returns>
        public override string GetStartTagDisplayText()
        {
            return "worksheet";
        }

        /// <summary>
        /// Returns the end tag content
        /// </summary>
        /// <returns> end tag representation </returns>
        public override string GetEndTagContent()
        {
            return "</worksheet>";
        }

        /// <summary>
        /// Gets the end tag display text
        /// </summary>
        /// <returns> end tag display text </returns>
        public override string GetEndTagDisplayText()
        {
            return "worksheet";
        }

        /// <summary>
        /// Returns the children in an ArrayList
        /// </summary>
        /// <returns>
        /// The children in an ArrayList
        /// </returns>
        public override ArrayList ReturnChildWrapperList()
        {
            ArrayList lst = new ArrayList();
            // The child order is: sheet name, hyperlink, headers, cell shapes, data validations,
            // embedded objects, footers, slicers.
            if ( _translateSheetName && SheetName != null )
                lst.Add( SheetName );
            if ( SheetHyperlink != null )
                lst.Add( SheetHyperlink );
            if ( HeaderCollection != null )
                lst.AddRange( HeaderCollection );
            // CellShapeCollection is listed here, not CellCollection, so cells built by
            // GetCellCollection do not appear unless they are also placed in CellShapeCollection.
            if ( CellShapeCollection != null )
            	lst.AddRange( CellShapeCollection );
            if ( DataValidationsWrapper != null )
                lst.Add( DataValidationsWrapper );

            // add ole wrappers
            if ( OleSummaryWrapperCollection != null )
                lst.AddRange( OleSummaryWrapperCollection );

            if ( FooterCollection != null )
                lst.AddRange( FooterCollection );
            // Only slicers added through AddslicerWrapper are included here. The base
            // SlicerWrapper list is not.
            if ( _slicerWrapperCollection != null )
                lst.AddRange( _slicerWrapperCollection );
            return lst;
        }

        /// <summary>
        /// Returns the children without sheet name and hyperlink in an ArrayList
        /// </summary>
        /// <returns>
        /// The children in an ArrayList
        /// </returns>
        public ArrayList ReturnBackwardList()
        {
            // Unlike ReturnChildWrapperList, the sheet name and hyperlink are always left out,
            // whatever TranslateSheetName says.
            ArrayList lst = new ArrayList();
            if ( HeaderCollection != null )
                lst.AddRange( HeaderCollection );
            if ( CellShapeCollection != null )
            	lst.AddRange( CellShapeCollection );
            if ( DataValidationsWrapper != null )
                lst.Add( DataValidationsWrapper );

            // add ole wrappers
            if ( OleSummaryWrapperCollection != null )
                lst.AddRange( OleSummaryWrapperCollection );

            if ( FooterCollection != null )
                lst.AddRange( FooterCollection );
            // Both slicer lists are appended here: first the base SlicerWrapper list, then the
            // ones added through AddslicerWrapper.
            if ( this.SlicerWrapper != null )
                lst.AddRange( this.SlicerWrapper );
            if ( _slicerWrapperCollection != null )
                lst.AddRange( _slicerWrapperCollection );
            return lst;
        }

        /// <summary>
        /// Returns a fixed identifier that marks this wrapper's context as a worksheet.
        /// </summary>
        public override string ContextType( )
        {
            return "garletor:worksheet";
        }

        public override ContextPurpose ContextPurposeType( )
        {
            return ContextPurpose.Information;
        }


        #endregion Methods
    }
}
