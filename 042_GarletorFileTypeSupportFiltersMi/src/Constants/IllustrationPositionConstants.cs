/*
 * Attribute and element names for an illustration's position and size: offset and extent
 * attributes, inline style properties, and anchor positioning elements.
 */
namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Constants
{
	/// <summary>
	/// Acts as a container for the constants required to work with the illustrations' position.
	/// </summary>
	internal static class IllustrationPositionConstants
	{
		public const string XPositionAttributeName = "x";

		public const string YPositionAttributeName = "y";

		/// <summary>
		/// cx and cy give the extent's width and height, in the same way that x and y give the
		/// offset.
		/// </summary>
		public const string ExtentWidthAttributeName = "cx";

		public const string ExtentHeightAttributeName = "cy";

		public const string StyleAttributeName = "style";

		public const string DefaultValue = "0";

		/// <summary>
		/// These are property names inside the style attribute (StyleAttributeName), such as
		/// margin-left or mso-position-horizontal.
		/// </summary>
		public const string LeftMarginAttributeName = "margin-left";

		public const string TopMarginAttributeName = "margin-top";

		public const string LeftAttributeName = "left";

		public const string TopAttributeName = "top";

		public const string WidthAttributeName = "width";

		public const string HeightAttributeName = "height";

		public const string HorizontalPositionAttributeName = "mso-position-horizontal";

		public const string VerticalPositionAttributeName = "mso-position-vertical";

		/// <summary>
		/// These are two transform element names in different namespaces, and each holds
		/// ObjectOffset and ObjectExtents children.
		/// </summary>
		public const string Objects2DTransform = "a:xfrm";

		public const string GraphicFrame2DTransform = "wpg:xfrm";

		public const string ObjectOffset = "a:off";

		public const string ObjectExtents = "a:ext";

		public const string HorizontalPosition = "wp:positionH";

		public const string VerticalPosition = "wp:positionV";

		/// <summary>
		/// Inside positionH or positionV, a position is either an absolute offset (posOffset) or a
		/// relative alignment (align).
		/// </summary>
		public const string AbsolutePositionOffset = "wp:posOffset";

		public const string RelativeAlignment = "wp:align";
	}
}
