namespace Garletor.FileTypeSupport.Filters.Excel.DataContainer.Physical.Components
{
    using Garletor.FileTypeSupport.Filters.Excel.Factory;

    /// <summary>
    /// Class for the Maintaining 
    /// Shape Collection
    /// </summary>
    public class ShapePoints : Component
    {
        /// <summary>
        /// from col number
        /// </summary>
        private long _fromColValue;

        /// <summary>
        /// from col offset value
        /// </summary>
        private long _fromColOffsetValue;

        /// <summary>
        /// from row value
        /// </summary>
        private long _fromRowValue;

        /// <summary>
        /// from row offset value
        /// </summary>
        private long _fromRowOffsetValue;

        /// <summary>
        /// to col value
        /// </summary>
        private long _toColValue;

        /// <summary>
        /// to col offset value
        /// </summary>
        private long _toColOffsetValue;

        /// <summary>
        /// to row value
        /// </summary>
        private long _toRowValue;

        /// <summary>
        /// to row offset value
        /// </summary>
        private long _toRowOffsetValue;

        /// <summary>
        /// x extent value
        /// </summary>
        private long _xExtVal;

        /// <summary>
        /// y extent value
        /// </summary>
        private long _yExtVal;

        /// <summary>
        /// Gets or sets from col value of the shape
        /// </summary>
        public long FromColValue
        {
            // Start column of the anchor; the offset fields hold the position inside that cell.
            get { return _fromColValue; }
            set { _fromColValue = value; }
        }

        /// <summary>
        /// Gets or sets from col offset value of the shape
        /// </summary>
        public long FromColOffsetValue
        {
            get { return _fromColOffsetValue; }
            set { _fromColOffsetValue = value; }
        }

        /// <summary>
        /// Gets or sets from row value of the shape
        /// </summary>
        public long FromRowValue
        {
            get { return _fromRowValue; }
            set { _fromRowValue = value; }
        }

        /// <summary>
        /// Gets or sets from row offset value of the shape
        /// </summary>
        public long FromRowOffsetValue
        {
            get { return _fromRowOffsetValue; }
            set { _fromRowOffsetValue = value; }
        }

        /// <summary>
        /// To col Value of the shape
        /// </summary>
        public long ToColValue
        {
            get { return _toColValue; }
            set { _toColValue = value; }
        }

        /// <summary>
        /// To col offset Value of the shape
        /// </summary>
        public long ToColOffsetValue
        {
            get { return _toColOffsetValue; }
            set { _toColOffsetValue = value; }
        }

        /// <summary>
        /// To row Value of the shape
        /// </summary>
        public long ToRowValue
        {
            get { return _toRowValue; }
            set { _toRowValue = value; }
        }

        /// <summary>
        /// To row offset Value of the shape
        /// </summary>
        public long ToRowOffsetValue
        {
            get { return _toRowOffsetValue; }
            set { _toRowOffsetValue = value; }
        }

        /// <summary>
        /// XEXT Value of the shape
        /// </summary>
        public long XExtVal
        {
            // Width and height extents are stored as read, with no unit conversion in this class.
            get { return _xExtVal; }
            set { _xExtVal = value; }
        }

        /// <summary>
        /// YEXT Value of the shape
        /// </summary>
        public long YExtVal
        {
            get { return _yExtVal; }
            set { _yExtVal = value; }
        }
    }
}
