using System;

namespace Garletor.FileTypeSupport.Filters.Excel.DataContainer.Logical.FormattingWrapper
{
    using physical = Garletor.FileTypeSupport.Filters.Excel.DataContainer.Physical;
    using Garletor.FileTypeSupport.Filters.Excel.Common;
    using System.Globalization;
    using Garletor.FileTypeSupport.Filters.Excel.DataContainer.Physical.Formatting;

    /// <summary>
    /// TopParent class for TextParagraph. This class have all lookup data which involve with the formatting.
    /// This class is inherited by the super Logical class that make it visitable.
    /// </summary>
    public class FigureStyleFormattingWrapper : FormattingWrapper
    {
        /// <summary>
        /// Flag to identify whether this formatting tag has a 
        ///  property child node
        /// </summary>
        private bool _breakHasPropertyNode;

        /// <summary>
        /// Gets or sets a flag to identify whether this formatting tag has a 
        /// property child node
        /// </summary>
        public bool BreakHasPropertyNode
        {
            get { return _breakHasPropertyNode; }
            set { _breakHasPropertyNode = value; }
        }

        /// <summary>
        /// Gets or sets ParaType
        /// </summary>
        public string ParaType
        {
            get { return _paraType; }
            set { _paraType = value; }
        }

        /// <summary>
        /// Line Spacing
        /// </summary>
        private string _lineSpacing;

        /// <summary>
        /// Gets or sets LineSpacing
        /// </summary>
        public string LineSpacing
        {
            get { return _lineSpacing; }
            set { _lineSpacing = value; }
        }

        /// <summary>
        /// LineSpacingType
        /// </summary>
        private string _lineSpacingType;

        /// <summary>
        /// Gets or sets LineSpacingType
        /// </summary>
        public string LineSpacingType
        {
            get { return _lineSpacingType; }
            set { _lineSpacingType = value; }
        }

        /// <summary>
        /// SpaceBefore Point
        /// </summary>
        private double _spaceBefore;

        /// <summary>
        /// Gets or sets SpaceBefore
        /// </summary>
        public double SpaceBefore
        {
            get { return _spaceBefore; }
            set { _spaceBefore = value; }
        }

        /// <summary>
        /// SpaceAfter Point
        /// </summary>
        private double _spaceAfter;

        /// <summary>
        /// Gets or sets SpaceAfter
        /// </summary>
        public double SpaceAfter
        {
            get { return _spaceAfter; }
            set { _spaceAfter = value; }
        }


        /// <summary>
        /// Left Margin 
        /// </summary>
        private double _leftMargin;

        /// <summary>
        /// Gets or sets Left Margin
        /// </summary>
        public double LeftMargin
        {
            get { return _leftMargin; }
            set { _leftMargin = value; }
        }


        /// <summary>
        /// Right Margin 
        /// </summary>
        private double _rightMargin;

        /// <summary>
        /// Gets or sets Right Margin 
        /// </summary>
        public double RightMargin
        {
            get { return _rightMargin; }
            set { _rightMargin = value; }
        }


        /// <summary>
        /// Level 
        /// </summary>
        private double _level;

        /// <summary>
        /// Gets or sets Level 
        /// </summary>
        public double Level
        {
            get { return _level; }
            set { _level = value; }
        }


        /// <summary>
        /// Indent 
        /// </summary>
        private double _indent;

        /// <summary>
        /// Gets or sets Indent 
        /// </summary>
        public double Indent
        {
            get { return _indent; }
            set { _indent = value; }
        }


        /// <summary>
        /// Alignment 
        /// </summary>
        private string _alignment;

        /// <summary>
        /// Gets or sets Alignment 
        /// </summary>
        public string Alignment
        {
            get { return _alignment; }
            set { _alignment = value; }
        }

        /// <summary>
        /// Horizontal Align
        /// </summary>
        private string _hAlign;

        /// <summary>
        /// Gets or sets HAlign
        /// </summary>
        public string HAlign
        {
            get { return _hAlign; }
            set { _hAlign = value; }
        }

        /// <summary>
        /// Vertical Alignment
        /// </summary>
        private string _vAlign;

        /// <summary>
        /// Gets or sets VAlign
        /// </summary>
        public string VAlign
        {
            get { return _vAlign; }
            set { _vAlign = value; }
        }


        /// <summary>
        /// Bullet Color
        /// </summary>
        private string _bulletColor;

        /// <summary>
        /// Gets or sets BulletColor
        /// </summary>
        public string BulletColor
        {
            get { return _bulletColor; }
            set { _bulletColor = value; }
        }

        /// <summary>
        /// Bullet Size
        /// </summary>
        private double _bulletSize;

        /// <summary>
        /// Gets or sets BulletSize
        /// </summary>
        public double BulletSize
        {
            get { return _bulletSize; }
            set { _bulletSize = value; }
        }


        /// <summary>
        /// Bullet Typeface
        /// </summary>
        private string _bulletTypeFace;

        /// <summary>
        /// Gets or sets BulletTypeFace
        /// </summary>
        public string BulletTypeFace
        {
            get { return _bulletTypeFace; }
            set { _bulletTypeFace = value; }
        }


        /// <summary>
        /// Bullet Char
        /// </summary>
        private string _bulletChar;

        /// <summary>
        /// Gets or sets BulletChar
        /// </summary>
        public string BulletChar
        {
            get { return _bulletChar; }
            set { _bulletChar = value; }
        }


        /// <summary>
        /// Buller Type
        /// </summary>
        private string _bulletType;

        /// <summary>
        /// Gets or sets Bullet Type
        /// </summary>
        public string BulletType
        {
            get { return _bulletType; }
            set { _bulletType = value; }
        }


        /// <summary>
        /// Buller StartValue
        /// </summary>
        private string _bulletStartValue;

        /// <summary>
        /// Gets or sets BulletStartValue
        /// </summary>
        public string BulletStartValue
        {
            get { return _bulletStartValue; }
            set { _bulletStartValue = value; }
        }

        /// <summary>
        /// Tab size
        /// </summary>
        private float _tabSize;

        /// <summary>
        /// Gets or sets TabSize
        /// </summary>
        public float TabSize
        {
            get { return _tabSize; }
            set { _tabSize = value; }
        }

        /// <summary>
        /// Rtl
        /// </summary>
        private string _rtl;

        /// <summary>
        /// Gets or sets Rtl
        /// </summary>
        public string Rtl
        {
            get { return _rtl; }
            set { _rtl = value; }
        }

        /// <summary>
        /// En paragraph format wrap
        /// </summary>
        private EndParagraphFormattingWrapper _endParaFormatWrap;

        /// <summary>
        /// Gets or sets EndParaFormatWrap
        /// </summary>
        internal EndParagraphFormattingWrapper EndParagraphFormatWrap
        {
            get { return _endParaFormatWrap; }
            set { _endParaFormatWrap = value; }
        }

        /// <summary>
        /// Bullet Face
        /// </summary>
        private string _bulletFace;

        /// <summary>
        /// Gets or sets BulletFace
        /// </summary>
        public string BulletFace
        {
            get { return _bulletFace; }
            set { _bulletFace = value; }
        }

        /// <summary>
        /// Backing variable for ParaType property
        /// </summary>
        private string _paraType = "a:pPr";

        #region Construction
        /// <summary>
        /// Default Construction
        /// </summary>
        public FigureStyleFormattingWrapper()
        {
        }

        /// <summary>
        /// Overloaded Construction that takes paraType parameter
        /// </summary>
        /// <param name="paraTypeValue">
        /// ParaTypeValue
        /// </param>
        public FigureStyleFormattingWrapper(string paraTypeValue)
        {
            // Only the paragraph type is set. Every other field keeps its default: null, 0 or
            // false.
            this._paraType = paraTypeValue;
        }

        /// <summary>
        /// Construction for initialize the object.
        /// </summary>
        /// <param name="paraFormat">
        /// ParaFormat
        /// </param>
        public FigureStyleFormattingWrapper(ParagraphFormatting paraFormat)
        {
            // A null paraFormat leaves every field at its default, and _paraType stays "a:pPr".
            if (paraFormat != null)
            {
                _lineSpacing = paraFormat.LineSpacing;

                // The spacing type is copied unchanged and is not used to choose the scale below.
                // Every non-empty spacing value is divided by 1000.
                this.LineSpacingType = paraFormat.LineSpacingType;
                if (!string.IsNullOrEmpty(_lineSpacing))
                {
                    // If the value cannot be parsed, the exception is swallowed and _lineSpacing
                    // keeps the raw string. Readers must therefore accept either a scaled or an
                    // unscaled value.
                    try
                    {
                        double val = Utility.ToDouble(_lineSpacing);
                        // Converts from thousandths, so 150000 becomes 150.
                        val = val / 1000;
                        _lineSpacing = val.ToString(CultureInfo.InvariantCulture);
                    }
                    catch
                    {
                        // need not through exception here
                    }
                }

                this._spaceBefore = paraFormat.SpaceBefore;
                // Only positive values are scaled, from hundredths: 600 becomes 6. Zero and
                // negative values pass through unchanged.
                if (_spaceBefore > 0)
                {
                    _spaceBefore = _spaceBefore / 100;
                }
                this._spaceAfter = paraFormat.SpaceAfter;
                if (_spaceAfter > 0)
                {
                    _spaceAfter = _spaceAfter / 100;
                }

                // Margins are in EMUs, and there are 914400 EMUs per inch. So 457200 becomes 0.5,
                // measured in inches.
                this._leftMargin = paraFormat.LeftMargin;
                // Only positive margins are converted. A negative margin keeps its raw EMU value.
                if (_leftMargin > 0)
                {
                    _leftMargin = _leftMargin / 914400;
                }

                this._rightMargin = paraFormat.RightMargin;
                if (_rightMargin > 0)
                {
                    _rightMargin = _rightMargin / 914400;
                }

                this._level = paraFormat.Level;
                this._rtl = paraFormat.Rtl;
                this._indent = paraFormat.Indent;
                // Unlike the margins, any non-zero indent is converted, including a negative one.
                // For example, -342900 becomes -0.375.
                if (_indent != 0)
                {
                    _indent = _indent / 914400;
                }
                this._alignment = paraFormat.Alignment;
                this._hAlign = paraFormat.HAlign;
                this._vAlign = paraFormat.VAlign;
                this._bulletColor = paraFormat.BulletColor;
                this._bulletSize = paraFormat.BulletSize;
                // Bullet size is scaled from thousandths, so 75000 becomes 75. Zero and negative
                // values are left unchanged.
                if (_bulletSize > 0)
                {
                    _bulletSize = _bulletSize / 1000;
                }
                this._bulletTypeFace = paraFormat.BulletTypeFace;
                this._bulletChar = paraFormat.BulletChar;
                this._bulletType = paraFormat.BulletType;
                this._bulletStartValue = paraFormat.BulletStartValue;

                // The division below is done in float, so large EMU values may lose precision.
                this._tabSize = paraFormat.TabSize;
                this._bulletFace = paraFormat.BulletFace;
                if (_tabSize > 0)
                {
                    // 914400 EMUs per inch, so 457200 becomes 0.5.
                    _tabSize = _tabSize / 914400;
                }

                // The end-paragraph wrapper is created only when the property exists. Otherwise
                // EndParagraphFormatWrap stays null, and readers must check for that.
                if (paraFormat.EndParagraphProperty != null)
                {
                    this._endParaFormatWrap = new EndParagraphFormattingWrapper(paraFormat.EndParagraphProperty);
                }

                // A null ParagraphType keeps the "a:pPr" default rather than clearing it.
                if (paraFormat.ParagraphType != null)
                {
                    this._paraType = paraFormat.ParagraphType;
                }
            }
        }

        #endregion
    }
}
