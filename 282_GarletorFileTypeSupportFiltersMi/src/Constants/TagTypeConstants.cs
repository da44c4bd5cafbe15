namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Constants
{
	/// <summary>
	/// This static class contains constants used for defining tag types for avoiding corresponding
	/// assumptions, which partly spans also over a bunch of files.
	/// </summary>
	internal static class TagTypeConstants
    {
		#region tags constants

		/// <summary>
		/// Property key under which one of the tag type values below is stored.
		/// </summary>
		public const string TagType = "TagType";
		public const string Footnote = "Footnote";
		public const string Endnote = "Endnote";
		public const string Hyperlink = "Hyperlink";
		public const string HiddenOrNonTranslatableStyle = "HiddenOrNonTranslatableStyle";
        public const string Bookmark = "Bookmark";
        public const string Comment = "Comment";
        public const string Field = "Field";
        public const string Shape = "Shape";
        public const string Group = "Group";
		public const string Picture = "Picture";
        /// <summary>
        /// The Diagram constant maps to a different display string than its name.
        /// </summary>
        public const string Diagram = "SmartArt";
        public const string ContentControl = "ContentControl";
        #endregion
	}
}
