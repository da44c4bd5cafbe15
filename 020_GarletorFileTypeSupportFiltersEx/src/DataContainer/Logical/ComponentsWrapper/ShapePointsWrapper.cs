using System;

using Garletor.FileTypeSupport.Filters.Excel.DataContainer;
using Garletor.FileTypeSupport.Filters.Excel.DataContainer.Physical.Components;

namespace Garletor.FileTypeSupport.Filters.Excel.DataContainer.Logical.ComponentsWrapper
{
    /// <summary>
    /// This class duplicates the ShapePoints from Physical layer.
    /// 
    /// </summary>
    public class ShapePointsWrapper : BaseComponentWrapper
    {
        #region Declaration

        /// <summary>
        /// Shapepoingts fromclo value
        /// </summary>
        private long _fromColValue;

        /// <summary>
        /// Shapepoingts fromcloffset value
        /// </summary>
        private long _fromColOffsetValue;

        /// <summary>
        /// Shapepoingts fromrowvalue 
        /// </summary>
        private long _fromRowValue;

        /// <summary>
        /// Shapepoingts fromrow offsetvalue
        /// </summary>
        private long _fromRowOffsetValue;

        /// <summary>
        /// Shapepoingts tocol value
        /// </summary>
        private long _toColValue;

        /// <summary>
        /// Shapepoingts tocol offsetvalue
        /// </summary>
        private long _toColOffsetValue;

        /// <summary>
        /// Shapepoingts torow value
        /// </summary>
        private long _toRowValue;

        /// <summary>
        /// Shapepoingts torow offset value
        /// </summary>
        private long _toRowOffsetValue;

        /// <summary>
        /// Shapepoints from row col id
        /// </summary>
        private string _fromRowColId;

        /// <summary>
        /// Hapepoints to row col id 
        /// </summary>
        private string _toRowColId;

        /// <summary>
        /// Shapepoints Xextval
        /// </summary>
        private long _xExtVal;

        /// <summary>
        /// shapepoints Yextval
        /// </summary>
        private long _yExtVal;

        #endregion

        #region Properties

        /// <summary>
        /// This method gets or sets the shape points fromclovalue
        /// </summary>
        public long FromColValue
        {
            get
            {
                return _fromColValue;
            }
            set
            {
                _fromColValue = value;
            }
        }

        /// <summary>
        /// This method gets or sets the shape points fromclooffset value
        /// </summary>
        public long FromColOffsetValue
        {
            get
            {
                return _fromColOffsetValue;
            }
            set
            {
                _fromColOffsetValue = value;
            }
        }

        /// <summary>
        /// This method gets or sets the shape points fromrowval
        /// </summary>
        public long FromRowValue
        {
            get
            {
                return _fromRowValue;
            }
            set
            {
                _fromRowValue = value;
            }
        }

        /// <summary>
        /// This method gets or sets the shape points FromRowOffsetValue
        /// </summary>
        public long FromRowOffsetValue
        {
            get
            {
                return _fromRowOffsetValue;
            }
            set
            {
                _fromRowOffsetValue = value;
            }
        }

        /// <summary>
        /// This method gets or sets the shape points ToColValue
        /// </summary>
        public long ToColValue
        {
            get
            {
                return _toColValue;
            }
            set
            {
                _toColValue = value;
            }
        }

        /// <summary>
        /// This method gets or sets the shape points ToColOffsetValue
        /// </summary>
        public long ToColOffsetValue
        {
            get
            {
                return _toColOffsetValue;
            }
            set
            {
                _toColOffsetValue = value;
            }
        }

        /// <summary>
        /// This method gets or sets the shape points ToRowValue
        /// </summary>
        public long ToRowValue
        {
            get
            {
                return _toRowValue;
            }
            set
            {
                _toRowValue = value;
            }
        }

        /// <summary>
        /// This method gets or sets the shape points ToRowOffsetValue
        /// </summary>
        public long ToRowOffsetValue
        {
            get
            {
                return _toRowOffsetValue;
            }
            set
            {
                _toRowOffsetValue = value;
            }
        }

        /// <summary>
        /// This method gets or sets the shape points FromRowColId
        /// </summary>
        public string FromRowColId
        {
            get
            {
                return _fromRowColId;
            }
            set
            {
                _fromRowColId = value;
            }
        }

        /// <summary>
        /// This method gets or sets the shape points ToRowColId
        /// </summary>
        public string ToRowColId
        {
            get
            {
                return _toRowColId;
            }
            set
            {
                _toRowColId = value;
            }
        }

        /// <summary>
        /// This method gets or sets the shape points XExtVal
        /// </summary>
        public long XExtVal
        {
            get
            {
                return _xExtVal;
            }
            set
            {
                _xExtVal = value;
            }
        }

        /// <summary>
        /// This method gets or sets the shape points YExtVal
        /// </summary>
        public long YExtVal
        {
            get
            {
                return _yExtVal;
            }
            set
            {
                _yExtVal = value;
            }
        }
        #endregion

        #region Method

        #region Constructor
        /// <summary>
        /// Constructor to build shapepoints wrapper completely.
        /// </summary>
        /// <param name="shapePoints">
        /// Type of ShapePoints from the physical layer.
        /// </param>
        public ShapePointsWrapper(ShapePoints shapePoints)
        {
            // A null ShapePoints leaves every value at its default of 0.
            if (shapePoints != null)
            {
                // Only the anchor cells and offsets are copied. FromRowColId, ToRowColId, XExtVal
                // and YExtVal are not copied here and must be set through their properties.
                FromColValue = shapePoints.FromColValue;
                FromColOffsetValue = shapePoints.FromColOffsetValue;
                FromRowValue = shapePoints.FromRowValue;
                FromRowOffsetValue = shapePoints.FromRowOffsetValue;
                ToColValue = shapePoints.ToColValue;
                ToColOffsetValue = shapePoints.ToColOffsetValue;
                ToRowValue = shapePoints.ToRowValue;
                ToRowOffsetValue = shapePoints.ToRowOffsetValue;
            }

        }
        #endregion

        #endregion
    }
}
