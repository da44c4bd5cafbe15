using Garletor.FileTypeSupport.Framework.Formatting;

namespace Garletor.FileTypeSupport.Filters.Odf.Datacontainers
{
    /// <summary>
    /// Holds one formatting item found while reading: the tags that open and close it, its style
    /// and the formatting group it maps to.
    /// </summary>
    class FormattingDescription
    {
        /// <summary>
        /// Defaults to true, so a description can be hidden unless a caller clears it.
        /// </summary>
        bool canHide = true;

        public FormattingDescription()
        {
        }

        /// <summary>
        /// ShortTag and CloseTag are left null here and must be set separately.
        /// </summary>
        public FormattingDescription(IFormattingGroup formatting, string formatString, string styleName)
        {
            this.Formatting = formatting;
            this.FullTag = formatString;
            this.StyleName = styleName;
        }

        /// <summary>
        /// Formatting that is written in the full formatting group.
        /// The full formatting group will contain a tag pair containing the items of this formatting item
        /// </summary>
        public IFormattingGroup Formatting { get; set; }

        /// <summary>
        /// The original tag
        /// </summary>
        public string FullTag { get; set; }

        /// <summary>
        /// The short placeholder tag for the formatting group item
        /// </summary>
        public string ShortTag { get; set; }

        /// <summary>
        /// The closing tag for this formatting group item
        /// </summary>
        public string CloseTag { get; set; }

        /// <summary>
        /// Name of the style (eg. the name of the triggering tag, for text:span, the value of the text:style-name)
        /// </summary>
        public string StyleName { get; set; }
        /// <summary>
        /// Nothing here fills this from StyleName; callers set both.
        /// </summary>
        public string StyleNameDecoded { get; set; }


        public bool IsStored { get; set; }

        public bool CanHide
        {
            get { return canHide; }
            set { canHide = value; }
        }
    }
}
