using Garletor.FileTypeSupport.Filters.Excel.Factory;
using Garletor.FileTypeSupport.Filters.Excel.PlugInFilter.FileWriterAndPreviewFileWriter;
using Garletor.FileTypeSupport.Filters.Excel.BuildOutputVisitor;

namespace Garletor.FileTypeSupport.Filters.Excel.DataContainer.Logical
{
	/// <summary>
	/// An abstract wrapper class with common properties and methods for
	/// various Non Array components.
	/// </summary>
	public abstract class BaseComponentWrapper : ResourceWrapper
	{ 
        /// <summary>
        /// Gets or sets the colomn number where the shape (vml, drawing) top left part belongs.
        /// </summary>
        public long FromCol
        {
            get { return this._fromCol; }
            set { this._fromCol = value; }
        }

        /// <summary>
        /// Gets or sets the row number where the shape (vml, drawing) top left part belongs.
        /// </summary>
        public long FromRow
        {
            get { return this._fromRow; }
            set { this._fromRow = value; }
        }

        /// <summary>
        /// Gets or sets the colomn number where the shape (vml, drawing) bottom right part belongs.
        /// </summary>
        public long ToCol
        {
            get { return this._toCol; }
            set { this._toCol = value; }
        }

        /// <summary>
        /// Gets or sets the row number where the shape (vml, drawing) bottom right part belongs.
        /// </summary>
        public long ToRow
        {
            get { return this._toRow; }
            set { this._toRow = value; }
        }

        /// <summary>
        /// Gets or sets the X-coordinate of left segment of rectangle which is about to enclose the shape.
        /// </summary>
        public long X1
        {
            get { return this._x1; }
            set { this._x1 = value; }
        }

        /// <summary>
        /// Gets or sets the Y-coordinate of left segment of rectangle which is about to enclose the shape.

        /// </summary>
        public long Y1
        {
            get { return this._y1; }
            set { this._y1 = value; }
        }

        /// <summary>
        /// Gets or sets the X-coordinate of right segment of rectangle which is about to enclose the shape.

        /// </summary>
        public long X2
        {
            get { return this._x2; }
            set { this._x2 = value; }
        }

        /// <summary>
        /// Gets or sets the Y-coordinate of right segment of rectangle which is about to enclose the shape.

        /// </summary>
        public long Y2
        {
            get { return this._y2; }
            set { this._y2 = value; }
        }

        /// <summary>
        /// Stores the colomn number where the shape (vml, drawing) top left part belongs.
        /// </summary>
        private long _fromCol;

        /// <summary>
        /// Stores the row number where the shape (vml, drawing) top left part belongs.
        /// </summary>
        private long _fromRow;

        /// <summary>
        /// Stores the colomn number where the shape (vml, drawing) bottom right part belongs.
        /// </summary>
        private long _toCol;

        /// <summary>
        /// Stores the row number where the shape (vml, drawing) bottom right part belongs.
        /// </summary>
        private long _toRow;

        /// <summary>
        /// Stores the X-coordinate of left segment of rectangle which is about to enclose the shape.
        /// </summary>
        private long _x1;

        /// <summary>
        /// Stores the Y-coordinate of left segment of rectangle which is about to enclose the shape.
        /// </summary>
        private long _y1;

        /// <summary>
        /// Stroes the X-coordinate of right segment of rectangle which is about to enclose the shape.
        /// </summary>
        private long _x2;

        /// <summary>
        /// Stores the Y-coordinate of right segment of rectangle which is about to enclose the shape.
        /// </summary>
        private long _y2;

        /// <summary>
        /// Calculates the left and top coordinate from the cell, row, offset value of the shape to
        /// calculates the position of the shape which is required for sorting.
        /// </summary>
		public virtual void CollectCoordinates()
        {
        }		

        /// <summary>
        /// Accepts LogicalFormatVisitor
        /// </summary>
        /// <param name="wrapperVisitor"></param>
        public override void Accept(IExcelBuildOutputVisitor wrapperVisitor)
        {
            throw new System.Exception(StringResources.OPERATION_NOT_IMPLEMENTED);
        }

        /// <summary>
        /// Accepts DualVisitor
        /// </summary>
        /// <param name="dualVisitor"></param>
        /// <param name="targetWrapper"></param>
        public override void Accept(IDualVisitor dualVisitor, IExcelLogicalMarkup targetWrapper)
        {
            throw new System.Exception(StringResources.OPERATION_NOT_IMPLEMENTED);
        }
	}
}
