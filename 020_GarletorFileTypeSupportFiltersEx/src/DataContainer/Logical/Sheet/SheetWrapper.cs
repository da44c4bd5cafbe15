using System;
using Garletor.FileTypeSupport.Filters.Excel.ExcelFile.DataContainer.Logical.ComponentsWrapper;
using Garletor.FileTypeSupport.Filters.Excel.DataContainer.Logical.Header;
using Garletor.FileTypeSupport.Filters.Excel.DataContainer.Physical.Components;
using Garletor.FileTypeSupport.Filters.Excel.ExcelFile.DataContainer.Logical.ContentStreamWrapper;
using Garletor.FileTypeSupport.Filters.Excel.Factory;
using Garletor.FileTypeSupport.Filters.Excel.BuildOutputVisitor;

namespace Garletor.FileTypeSupport.Filters.Excel.DataContainer.Logical.Sheet
{
    /// <summary>
    /// A wrapper class around a logical sheet
    /// (either a worksheet ot chartsheet)
    /// </summary>
    public abstract class SheetWrapper : ResourceWrapper
    {
        #region Fields (18)

        // Translatable element
        private string _fileName;
        /// <summary>
        /// All fields start at their defaults: null references, false flags, and a sheet order of
        /// zero.
        /// </summary>
        private bool _isHidden;
        private string _type;
        /// <summary>
        /// This stays null when the sheet summary had no name. Every ReturnChildWrapperList checks
        /// for that.
        /// </summary>
        private StringContentWrapper _sheetName;
        private HyperlinkBlockWrapper _sheetHyperlink;
        private int _sheetOrder;
        private string _rId;
        private WorkSheetSummary _sheetSummary;
        //Collection of header wrapper
        private bool _isPreview;
        /// <summary>
        /// The collections below are null until assigned. Readers must check for null and must not
        /// expect an empty list.
        /// </summary>
        private System.Collections.ArrayList _headerCollection;
        private System.Collections.ArrayList _footerCollection;
        private System.Collections.ArrayList _shapeCollection;
        private System.Collections.ArrayList _cellCollection;
        private System.Collections.ArrayList _oleSummaryWrapperCollection;
        private DataValidationsWrapper _dataValidationsWrapper;
        /// <summary>
        /// Subclasses may keep slicers separately instead of here. WorksheetWrapper uses its own
        /// list as well as this one.
        /// </summary>
        private System.Collections.ArrayList _slicerWrapper;
        #endregion Fields

        #region Properties (12)

        /// <summary>
        /// Gets or sets the file name.
        /// </summary>
        /// <value> The file name. </value>
        public string FileName
        {
            get { return _fileName; }
            set { _fileName = value; }
        }

        /// <summary>
        /// Gets a value indicating whether this instance is hidden.
        /// </summary>
        /// <value>
        /// <c>true</c> if this instance is hidden; otherwise, <c>false</c>.
        /// </value>
        public bool IsHidden
        {
            get { return _isHidden; }
            set { _isHidden = value; }
        }

        /// <summary>
        /// Gets or sets the type.
        /// </summary>
        /// <value> The type. </value>
        public string Type
        {
            get { return _type; }
            set { _type = value; }
        }

        /// <summary>
        /// Gets the sheet name.
        /// </summary>
        /// <value> The name of the sheet. </value>
        public StringContentWrapper SheetName
        {
            get { return _sheetName; }
            set { _sheetName = value; }
        }

        /// <summary>
        /// Gets the sheet hyperlink.
        /// </summary>
        /// <value> The sheet hyperlink. </value>
        public HyperlinkBlockWrapper SheetHyperlink
        {
            get { return _sheetHyperlink; }
            set { _sheetHyperlink = value; }
        }

        /// <summary>
        /// Gets the sheet order.
        /// </summary>
        /// <value> The sheet order. </value>
        public int SheetOrder
        {
            get { return _sheetOrder; }
            set { _sheetOrder = value; }
        }

        /// <summary>
        /// Gets the r id.
        /// </summary>
        /// <value> The r id. </value>
        public string RId
        {
            get { return _rId; }
            set { _rId = value; }
        }

        /// <summary>
        /// Gets the sheet summary.
        /// </summary>
        /// <value> The sheet summary. </value>
        public WorkSheetSummary SheetSummary
        {
            get { return _sheetSummary; }
            set { _sheetSummary = value; }
        }

        /// <summary>
        /// Gets or sets a value indicating whether this instance is preview.
        /// </summary>
        /// <value> <c>true</c> if this instance is preview; otherwise, <c>false</c>. </value>
        public bool IsPreview
        {
            get { return _isPreview; }
            set { _isPreview = value; }
        }

        /// <summary>
        /// Gets the header collection.
        /// </summary>
        /// <value> The header collection. </value>
        public System.Collections.ArrayList HeaderCollection
        {
            get { return _headerCollection; }
            set { _headerCollection = value; }
        }

        /// <summary>
        /// Gets the footer collection.
        /// </summary>
        /// <value> The footer collection. </value>
        public System.Collections.ArrayList FooterCollection
        {
            get { return _footerCollection; }
            set { _footerCollection = value; }
        }

        /// <summary>
        /// Gets or sets the shape collection.
        /// </summary>
        /// <value> The shape collection. </value>
        public System.Collections.ArrayList ShapeCollection
        {
            get { return _shapeCollection; }
            set { _shapeCollection = value; }
        }

        /// <summary>
        /// Gets or sets the cell collection.
        /// </summary>
        /// <value> The cell collection. </value>
        public System.Collections.ArrayList CellCollection
        {
            get { return _cellCollection; }
            set { _cellCollection = value; }
        }

        /// <summary>
        /// Gets the Embedded Object, e.g. all the children ole packages in the worksheet
        /// </summary>
        public System.Collections.ArrayList OleSummaryWrapperCollection
        {
            get { return _oleSummaryWrapperCollection; }
            set { _oleSummaryWrapperCollection = value; }
        }

        /// <summary>
        /// Gets or sets the data validations wrapper.
        /// </summary>
        /// <value> The data validations wrapper. </value>
        public DataValidationsWrapper DataValidationsWrapper
        {
            get { return _dataValidationsWrapper; }
            set { _dataValidationsWrapper = value; }
        }
        /// <summary>
        /// Holds slicer wrappers assigned from outside. AddslicerWrapper on this base class does
        /// not add to it.
        /// </summary>
        public System.Collections.ArrayList SlicerWrapper
        {
            get { return _slicerWrapper; }
            set { _slicerWrapper = value; }
        }

        #endregion Properties

        #region Methods (4)

        /// <summary>
        /// not implemented
        /// </summary>
        /// <param name="wrapperVisitor"></param>
        public override void Accept( IExcelBuildOutputVisitor wrapperVisitor )
        {
            // Each concrete sheet type must override this. Calling the base version always throws.
            throw new Exception( "The method or operation is not implemented." );
        }

        /// <summary>
        /// virtual adding method
        /// </summary>
        /// <param name="newObj">new object</param>
        public virtual void AddCellWrapper( BaseComponentWrapper newObj )
        {
        }
        /// <summary>
        /// The base version discards the wrapper. Only subclasses that override this keep slicers.
        /// </summary>
        public virtual void AddslicerWrapper(BaseComponentWrapper newObj)
        {
            
        }
        #endregion Methods
    }
}
