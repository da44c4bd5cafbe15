using Garletor.FileTypeSupport.Filters.Excel.DataContainer.Physical.Components;

namespace Garletor.FileTypeSupport.Filters.Excel.DataContainer.Logical.FormattingWrapper
{
    using physical = Garletor.FileTypeSupport.Filters.Excel.DataContainer.Physical;

    /// <summary>
    /// TopParent class for TextParagraph. This class have all lookup data which involve with the formatting.
    /// This class is inherited by the super Logical class that make it visitable.
    /// </summary>
    public class FontTypeWrapper : FormattingWrapper
    {
        /// <summary>
        /// Name 
        /// </summary>
        private string _name;

        /// <summary>
        /// Gets or sets Name
        /// </summary>
        public string Name
        {
            get { return _name; }
            set { _name = value; }
        }

        /// <summary>
        /// LatinTypeFace 
        /// </summary>
        private string _latinTypeFace;

        /// <summary>
        /// Gets or sets LatinTypeFace
        /// </summary>
        public string LatinTypeFace
        {
            get { return _latinTypeFace; }
            set { _latinTypeFace = value; }
        }

        /// <summary>
        /// EstAsianTypeFace 
        /// </summary>
        private string _estAsianTypeFace;

        /// <summary>
        /// Gets or sets EstAsianTypeFace
        /// </summary>
        public string EstAsianTypeFace
        {
            get { return _estAsianTypeFace; }
            set { _estAsianTypeFace = value; }
        }

        /// <summary>
        /// ComplexScriptTypeFace
        /// </summary>
        private string _complexScriptTypeFace;

        /// <summary>
        /// Gets or sets ComplexScriptTypeFace
        /// </summary>
        public string ComplexScriptTypeFace
        {
            get { return _complexScriptTypeFace; }
            set { _complexScriptTypeFace = value; }
        }

        /// <summary>
        /// PitchFamily 
        /// </summary>
        private string _pitchFamily;

        /// <summary>
        /// Gets or sets PitchFamily
        /// </summary>
        public string PitchFamily
        {
            get { return _pitchFamily; }
            set { _pitchFamily = value; }
        }

        #region Construction
        /// <summary>
        /// Default Construction
        /// </summary>
        public FontTypeWrapper()
        {
        }

        /// <summary>
        /// Overloaded Construction
        /// </summary>
        public FontTypeWrapper(FontType fontType)
        {
            // Throws NullReferenceException when fontType is null. Only the three type faces are
            // copied. Name and PitchFamily stay null until they are set through their properties.
            ComplexScriptTypeFace = fontType.ComplexScriptTypeFace;
            // The target property is spelled EstAsianTypeFace, while the source is
            // EastAsianTypeFace. Both hold the same value.
            EstAsianTypeFace = fontType.EastAsianTypeFace;
            LatinTypeFace = fontType.LatinTypeFace;
        }

        #endregion
    }
}
