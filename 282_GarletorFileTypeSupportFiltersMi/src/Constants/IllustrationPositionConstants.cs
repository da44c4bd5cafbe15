/*
 * Attribute and element names for reading an illustration's position and size from DrawingML and
 * VML markup.
 */
namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Constants
{
    internal static class IllustrationPositionConstants
    {
        public const string XPositionAttributeName = "x";
        public const string YPositionAttributeName = "y";
        /// <summary>
        /// DrawingML extent attributes, where cx holds the width and cy holds the height.
        /// </summary>
        public const string ExtentWidthAttributeName = "cx";
        public const string ExtentHeightAttributeName = "cy";
        /// <summary>
        /// The VML style attribute holds CSS-like pairs whose names, such as margin-left and width,
        /// follow below.
        /// </summary>
        public const string StyleAttributeName = "style";
        public const string DefaultValue = "0";
        public const string LeftMarginAttributeName = "margin-left";
        public const string TopMarginAttributeName = "margin-top";
        public const string LeftAttributeName = "left";
        public const string TopAttributeName = "top";
        public const string WidthAttributeName = "width";
        public const string HeightAttributeName = "height";
        public const string HorizontalPositionAttributeName = "mso-position-horizontal";
        public const string VerticalPositionAttributeName = "mso-position-vertical";
        public const string Objects2DTransform = "a:xfrm";
        public const string ObjectOffset = "a:off";
        public const string ObjectExtents = "a:ext";
        /// <summary>
        /// An anchored position element contains either wp:posOffset, which gives an absolute
        /// offset, or wp:align, which gives a relative alignment.
        /// </summary>
        public const string HorizontalPosition = "wp:positionH";
        public const string VerticalPosition = "wp:positionV";
        public const string AbsolutePositionOffset = "wp:posOffset";
        public const string RelativeAlignment = "wp:align";
    }
}
