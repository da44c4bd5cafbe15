using Garletor.FileTypeSupport.Framework.NativeApi;
using Garletor.FileTypeSupport.Framework.Formatting;
using Garletor.FileTypeSupport.Filters.Excel.ExcelFile.DataContainer.Logical.ContentStreamWrapper;
using Garletor.FileTypeSupport.Filters.Excel.DataContainer.Logical.ContentStreamWrapper;
using System.Collections;

namespace Garletor.FileTypeSupport.Filters.Excel.DataContainer.Logical.ComponentsWrapper
{
    /// <summary>
    /// This class represent the Shape with diagram shape
    /// </summary>
    public abstract class BaseShapeWrapper : BaseComponentWrapper
    {
        private BaseContentStreamWrapper _hyperlink;
        private AltTextPropertyWrapper _altText;
        private long _xLeftAxis;
        private long _yLeftAxis;
        private long _xRightAxis;
        private long _yRightAxis;
        private string _id;
        private ShapePointsWrapper _shapePointsWrapper;

        /// <summary>
        /// Hyperlink property is set for shape if it contains hyperlink 
        /// </summary>
        public BaseContentStreamWrapper Hlink
        {
            get { return _hyperlink; }
            set { _hyperlink = value; }
        }

        /// <summary>
        /// AltText property is set for shape if it contains alternative text 
        /// </summary>
        public AltTextPropertyWrapper AltText
        {
            get { return _altText; }
            set { _altText = value; }
        }

        public long XLeftAxis
        {
            get { return _xLeftAxis; }
            set { _xLeftAxis = value; }
        }

        public long YLeftAxis
        {
            get { return _yLeftAxis; }
            set { _yLeftAxis = value; }
        }

        public long XRightAxis
        {
            get { return _xRightAxis; }
            set { _xRightAxis = value; }
        }

        public long YRightAxis
        {
            get { return _yRightAxis; }
            set { _yRightAxis = value; }
        }

        public string Id
        {
            get { return _id; }
            set { _id = value; }
        }

        public ShapePointsWrapper ShapePointsWrapper
        {
            get { return _shapePointsWrapper; }
            set { _shapePointsWrapper = value; }
        }

        /// <summary>
        /// This method return the arraylist of alternative text and hyperlink for shape if it is set
        /// </summary>
        public ArrayList ReturnAltTextAndHyperlinkList()
        {
            // Returns null rather than an empty list when neither alt text nor hyperlink is set,
            // so callers must check for null.
            if (_altText == null && _hyperlink == null)
            {
                return null;
            }
            // Alt text is always added before the hyperlink, so when both are set the alt text
            // comes first.
            ArrayList list = new ArrayList();
            if (_altText != null)
            {
                list.Add(_altText);
            }
            if (_hyperlink != null)
            {
                list.Add(_hyperlink);
            }
            return list;
        }

        /// <summary>
        /// Collecting the coordinates of the shape
        /// </summary>
        public override void CollectCoordinates()
        {
            // Cell anchors come from the shape points, while the pixel offsets below come from
            // this wrapper's own axis fields.
            FromCol = ShapePointsWrapper.FromColValue;
            FromRow = ShapePointsWrapper.FromRowValue;
            ToCol = ShapePointsWrapper.ToColValue;
            ToRow = ShapePointsWrapper.ToRowValue;
            // The left axis pair becomes the first corner (X1, Y1), and the right axis pair
            // becomes the opposite corner (X2, Y2).
            X1 = XLeftAxis;
            Y1 = YLeftAxis;
            X2 = XRightAxis;
            Y2 = YRightAxis;
        }
    }
}
