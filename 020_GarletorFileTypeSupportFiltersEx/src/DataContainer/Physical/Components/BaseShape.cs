using System;
using Garletor.FileTypeSupport.Filters.Excel.DataContainer.Physical.ContentStream;
using Garletor.FileTypeSupport.Filters.Excel.DataContainer.Physical.Property;
using Garletor.FileTypeSupport.Filters.Excel.Factory;

namespace Garletor.FileTypeSupport.Filters.Excel.DataContainer.Physical.Components
{
    /// <summary>
    /// Base for Shapeobjects (non Chart, Png others I can't make a difference).
    /// </summary>
    public abstract class BaseShape : Component
    {
        /// <summary>
        /// Shape Hyperlink
        /// </summary>
        private ObjectHyperLink _hyperlink;

        /// <summary>
        /// Alternative text for an cell.
        /// </summary>
        private AltTextProperty _altText;

        /// <summary>
        /// Distance from left of this shape to column local left
        /// </summary>
        private Int64 _xLeftAxis;

        /// <summary>
        /// Distance from top of this shape to row local top
        /// </summary>
        private Int64 _yLeftAxis;

        /// <summary>
        /// Distance from right of this shape to column local right
        /// </summary>
        private Int64 _xRightAxis;

        /// <summary>
        /// Distance from bottom of this shape to row local bottom
        /// </summary>
        private Int64 _yRightAxis;

        /// <summary>
        /// Shape ID in the drawing
        /// </summary>
        private string _id;

        /// <summary>
        /// Points which represent shape. (AutoShapes and Free form)
        /// </summary>
        private ShapePoints _shapePoints;

        /// <summary>
        /// Filled only through the "SheetNameReference" context; marked as coming from a shape so
        /// later handling can tell it apart from a cell reference.
        /// </summary>
        private SheetNameReference _textLink;

        /// <summary>
        /// Points which represent shape. (AutoShapes and Free form)
        /// </summary>
        public ShapePoints ShapePoints
        {
            get { return _shapePoints; }
            set { _shapePoints = value; }
        }

        /// <summary>
        /// The Id of this shape in the drawing
        /// </summary>
        public string Id
        {
            get { return _id; }
            set { _id = value; }
        }

        /// <summary>
        /// Shape Hyperlink.
        /// </summary>
        public ObjectHyperLink Hyperlink
        {
            get
            {
                return _hyperlink;
            }
            set
            {
                _hyperlink = value;
            }
        }

        /// <summary>
        /// Alternative text for this Shape Object.
        /// </summary>
        public AltTextProperty AltText
        {
            get
            {
                return _altText;
            }
            set
            {
                _altText = value;
            }
        }

        /// <summary>
        /// Distance from left of this shape to column local left
        /// </summary>
        public long XLeftAxis
        {
            get
            {
                return _xLeftAxis;
            }
            set
            {
                _xLeftAxis = value;
            }
        }

        /// <summary>
        /// Distance from top of this shape to row local top
        /// </summary>
        public long YLeftAxis
        {
            get
            {
                return _yLeftAxis;
            }
            set
            {
                _yLeftAxis = value;
            }
        }

        /// <summary>
        /// Distance from right of this shape to column local right
        /// </summary>
        public long XRightAxis
        {
            get
            {
                return _xRightAxis;
            }
            set
            {
                _xRightAxis = value;
            }
        }

        /// <summary>
        /// Distance from bottom of this shape to row local bottom
        /// </summary>
        public long YRightAxis
        {
            get
            {
                return _yRightAxis;
            }
            set
            {
                _yRightAxis = value;
            }
        }

        /// <summary>
        /// Expression-bodied accessors need C# 7, while the other properties here use the older
        /// full form.
        /// </summary>
        public SheetNameReference TextLink { get => _textLink; set => _textLink = value; }

        /// <summary>
        /// This Method will be called to create an internal field for the corresponding tags or attributes
        /// </summary>
        /// <param name="contextName"></param>
        /// <param name="value"></param>
        public override void SetContext(string contextName, Resource value)
        {
            // An empty or null name skips every branch and leaves the passed value as the context
            // object.
            if (!string.IsNullOrEmpty(contextName))
            {
                if (contextName.Equals("AltTextProperty"))
                {
                    // Alt text, shape points, hyperlink and text link are reused if already
                    // present, so repeated elements merge into one object instead of replacing it.
                    if (_altText == null)
                    {
                        _altText = new AltTextProperty();
                    }
                    value = _altText;
                }
                else if (contextName.Equals("ShapePoints"))
                {
                    if (this.ShapePoints == null)
                    {
                        this.ShapePoints = new ShapePoints();
                    }
                    value = this.ShapePoints;
                }
                else if (contextName.Equals("ObjectHyperLink"))
                {
                    if (_hyperlink == null)
                    {
                        _hyperlink = new ObjectHyperLink();
                    }
                    value = _hyperlink;
                }
                else if (contextName.Equals("ContainerStream"))
                {
                    // These child kinds get a fresh object on every call, and this shape does not
                    // keep a reference to them; the parser must hold onto them itself.
                    value = new ContainerStream();
                }
                else if (contextName.Equals("Chartsummary"))
                {
                    value = new ChartSummary();
                }
                else if (contextName.Equals("TextBox"))
                {
                    value = new TextBox();
                }
                else if (contextName.Equals("Shape"))
                {
                    value = new Shape();
                }
                else if(contextName.Equals("SheetNameReference"))
                {
                    if (this._textLink == null)
                    {
                        this._textLink = new SheetNameReference();
                        // The flag is set only when the reference is first created; an instance
                        // assigned through TextLink from outside keeps whatever flag it already
                        // has.
                        this._textLink.IsItFromShapeObject = true;
                    }
                    value = this._textLink;
                }
                else if (contextName.Equals("Picture"))
                {
                    value = new Picture();
                }
                else if (contextName.Equals("ShapeGroup"))
                {
                    value = new ShapeGroup();
                }
            }
            _contextObj = value;
        }
    }
}
