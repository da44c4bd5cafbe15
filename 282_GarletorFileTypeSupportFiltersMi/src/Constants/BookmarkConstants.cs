/*
 * Element names, format templates and keys for showing Word bookmarks as placeholder or paired
 * tags and for writing them back as XML.
 */
namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Constants
{
	internal static class BookmarkConstants
	{
        public const string BookmarkStart = "w:bookmarkStart";
	    public const string BookmarkEnd = "w:bookmarkEnd";
		public const string BookmarkEndDisplayText = "bookmarkend";
		/// <summary>
		/// Templates take {0} as the bookmark id and {1} as its name; id 3 with name Intro gives
		/// &lt;bookmarkstart id="3" name="Intro"/&gt;.
		/// </summary>
		public const string BookmarkStartPlaceholderTag = "<bookmarkstart id=\"{0}\" name=\"{1}\"/>";
		public const string BookmarkEndPlaceholderTag = "<bookmarkend id=\"{0}\" name=\"{1}\"/>";
	    public const string BookmarkEndPlaceholderTagWithoutName = "<bookmarkend id=\"{0}\"/>";
	    public const string BookmarkTagPairStartTag = "<bookmarkstart id=\"{0}\" name=\"{1}\">";
        public const string BookmarkTagPairEndTag = "</bookmarkend id=\"{0}\" name=\"{1}\">";
        public const string BookmarkStartXmlTag = "<w:bookmarkStart w:id=\"{0}\" w:name=\"{1}\"/>";
	    /// <summary>
	    /// The end element carries only the id, so it is matched to its start element by id alone.
	    /// </summary>
	    public const string BookmarkEndXmlTag = "<w:bookmarkEnd w:id=\"{0}\"/>";
        public const string GoBackBookmarkAttribute = "_GoBack";
        public const string BookmarkId = "bookmarkId";
        public const string BookmarkName = "bookmarkName";
        public const string BookmarkType = "bookmarkType";
    }
}
