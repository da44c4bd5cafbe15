namespace Garletor.FileTypeSupport.Filters.Excel.DataContainer.Logical.FormattingWrapper
{
    using System;
    using System.Globalization;
    using physical=Garletor.FileTypeSupport.Filters.Excel.DataContainer.Physical;
    using Garletor.FileTypeSupport.Filters.Excel.Common;
    using Garletor.FileTypeSupport.Filters.Excel.DataContainer.Physical.Formatting;

    /// <summary>
    /// TopParent class for TextParagraph. This class have all lookup data which involve with the formatting.
    /// This class is inherited by the super Logical class that make it visitable.
    /// </summary>
    class EndParagraphFormattingWrapper : FormattingWrapper
    {
        /// <summary>
        /// language
        /// </summary>
        private string _endParagraphLang;

        /// <summary>
        /// Alt language
        /// </summary>
        private string _endParagraphAltLang;

        /// <summary>
        /// size
        /// </summary>
        private string _endParagraphSize;

        /// <summary>
        /// Latin Type Face
        /// </summary>
        private string _endParagraphLatinTypeFace;

        /// <summary>
        /// Complex Script TypeFace
        /// </summary>
        private string _endParagraphComplexScriptTypeFace;

        /// <summary>
        /// East Asian Type Face
        /// </summary>
        private string _endParagraphEastAsianTypeFace;

        /// <summary>
        /// for temporary holding
        /// </summary>
        private double _tempSize;

        /// <summary>
        /// double
        /// </summary>
        private double _size;

        #region Public Properties

        /// <summary>
        /// Gets or sets EndParagraphLang
        /// </summary>
        public string EndParagraphLang
        {
            get { return _endParagraphLang; }
            set { _endParagraphLang = value; }
        }

        /// <summary>
        /// Gets or sets EndParagraphALtLang
        /// </summary>
        public string EndParagraphALtLang
        {
            get { return _endParagraphAltLang; }
            set { _endParagraphAltLang = value; }
        }

        /// <summary>
        /// Gets or sets EndParagraphSize
        /// </summary>
        public string EndParagraphSize
        {
            get { return _endParagraphSize; }
            set { _endParagraphSize = value; }
        }

        /// <summary>
        /// Gets or sets EndParagraphLatinTypeFace
        /// </summary>
        public string EndParagraphLatinTypeFace
        {
            get { return _endParagraphLatinTypeFace; }
            set { _endParagraphLatinTypeFace = value; }
        }

        /// <summary>
        /// Gets or sets EndParagraphComplexScriptTypeFace
        /// </summary>
        public string EndParagraphComplexScriptTypeFace
        {
            get { return _endParagraphComplexScriptTypeFace; }
            set { _endParagraphComplexScriptTypeFace = value; }
        }

        /// <summary>
        /// Gets or sets EndParagraphEastAsianTypeFace
        /// </summary>
        public string EndParagraphEastAsianTypeFace
        {
            get { return _endParagraphEastAsianTypeFace; }
            set { _endParagraphEastAsianTypeFace = value; }
        }

        #endregion

        #region Construction
        /// <summary>
        /// Constructor #1
        /// </summary>
        public EndParagraphFormattingWrapper()
        {
        }

        /// <summary>
        /// Constructor #2
        /// </summary>
        /// <param name="endParagraphProperty">Eparagraphproperty</param>
        /// <remarks>Wrapper class for end paragraph property</remarks>
        public EndParagraphFormattingWrapper(EndParagraphProperty endParagraphProperty)
        {
            // Throws NullReferenceException when endParagraphProperty is null. Callers such as
            // FigureStyleFormattingWrapper check for null before constructing.
            _endParagraphAltLang = endParagraphProperty.EndParagraphALtLang;
            _endParagraphComplexScriptTypeFace = endParagraphProperty.EndParagraphComplexScriptTypeFace;
            _endParagraphEastAsianTypeFace = endParagraphProperty.EndParagraphEastAsianTypeFace;
            _endParagraphLang = endParagraphProperty.EndParagraphLang;
            _endParagraphLatinTypeFace = endParagraphProperty.EndParagraphLatinTypeFace;
            // When no size is present, _endParagraphSize stays null and _size and _tempSize stay
            // 0. Every other field is copied as-is, with no conversion.
            if (endParagraphProperty.EndParagraphSize != null)
            {
                _size = Utility.ToDouble(endParagraphProperty.EndParagraphSize);
                // The stored size is in hundredths, so a raw value of 1800 becomes 18.
                _tempSize = _size / 100;

                // Invariant culture keeps a '.' decimal separator whatever the machine locale is.
                // For example, 1850 becomes "18.5", never "18,5".
                _endParagraphSize = _tempSize.ToString(CultureInfo.InvariantCulture);
            }
        }
        #endregion
    }
}
