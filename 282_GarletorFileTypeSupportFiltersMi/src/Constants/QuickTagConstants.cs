/*
 * Type strings for quick-insert formatting tags, used to tell the kinds of formatting and hyphen
 * tags apart.
 */
namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Constants
{
	/// <summary>
	/// A class containing constants used in quick tag definitions. The
	/// available tag types are described in the TagType constants enum.
	/// </summary>
	internal static class QuickTagConstants
	{
		#region tag type constants

	    /// <summary>
	    /// Bold, Italic, Underline, the script and caps values, and the two hyphen values are
	    /// unprefixed, while all the others carry a Documents. prefix, so match on the full string.
	    /// </summary>
	    public const string Bold = "Bold";
	    public const string Italic = "Italic";
	    public const string Underline = "Underline";
	    public const string Strike = "Documents.Strike";
	    public const string Subscript = "Subscript";
	    public const string Superscript = "Superscript";
	    public const string SmallCaps = "SmallCaps";
	    public const string HighlightColor = "Documents.HighlightColor";
	    /// <summary>
	    /// Each No value names the removal of the format it mirrors; for example, NoBold pairs with
	    /// Bold.
	    /// </summary>
	    public const string NoBold = "Documents.NoBold";
	    public const string NoItalic = "Documents.NoItalic";
	    public const string NoUnderlining = "Documents.NoUnderlining";
	    public const string NoStrike = "Documents.NoStrike";
	    public const string NoSubscript = "Documents.NoSubscript";
	    public const string NoSuperscript = "Documents.NoSuperscript";
	    public const string NoSmallCaps = "Documents.NoSmallCaps";
	    public const string NoHighlightColor = "Documents.NoHighlightColor";
		public const string NonBreakingHyphen = "NonBreakingHyphen";
		public const string OptionalHyphen = "OptionalHyphen";
		#endregion
	}
}
