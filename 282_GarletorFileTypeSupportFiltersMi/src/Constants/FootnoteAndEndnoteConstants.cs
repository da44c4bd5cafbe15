/*
 * Names, placeholder formats and context keys for footnotes and endnotes, plus a regular
 * expression that splits style markup before each tag.
 */
namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Constants
{
	internal static class FootnoteAndEndnoteConstants
	{
		#region endnote constants

		/// <summary>
		/// {0} is the note id, so id 2 gives &lt;en id="2"/&gt;; the footnote format works the same
		/// way with fn.
		/// </summary>
		public const string EndnoteTagContentFormat = "<en id=\"{0}\"/>";
		public const string EndnoteDisplayText = "en";
		public const string EndnoteName = "w:endnote";
		public const string EndnotesName = "w:endnotes";
		public const string EndnoteReferenceName = "w:endnoteReference";
		public const string EndnoteReferenceId = "EndnoteReferenceId";
	    public const string EndnoteReferenceStyleId = "EndnoteReferenceStyleId";
        /// <summary>
        /// The mark element inside the note body, distinct from the reference element in the
        /// running text.
        /// </summary>
        public const string EndnoteReferenceMark = "w:endnoteRef";

		#endregion

		#region footnote constants

		public const string FootnoteTagContentFormat = "<fn id=\"{0}\"/>";
		public const string FootnoteDisplayText = "fn";
		public const string FootnoteName = "w:footnote";
		public const string FootnotesName = "w:footnotes";
		public const string FootnoteReferenceName = "w:footnoteReference";
		public const string FootnoteReferenceId = "FootnoteReferenceId";
	    public const string FootnoteReferenceStyleId = "FootnoteReferenceStyleId";
        public const string FootnoteReferenceMark = "w:footnoteRef";

		#endregion

        /// <summary>
        /// Zero-width lookahead, so splitting on it cuts before each '&lt;' and keeps the '&lt;'
        /// with the tag that follows it.
        /// </summary>
        public const string StylesDelimiter = "(?=[<])";
	}
}
