/*
 * Element names, a template and context keys for tracked insertions, deletions, moves and property
 * changes, used to rebuild revision markup.
 */
namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Constants
{
    internal static class TrackChangesConstants
    {
        /// <summary>
        /// {0} is the element name, {1} the id, {2} the author and {3} the date; for example,
        /// w:ins, 5, X and a date give &lt;w:ins w:id="5" w:author="X" w:date="..."&gt;, which
        /// RevisionEndTag closes using the same {0}.
        /// </summary>
        public const string RevisionStartTemplate = "<{0} w:id=\"{1}\" w:author=\"{2}\" w:date=\"{3}\">";
        public const string RevisionEndTag = "</{0}>";
        public const string MovedTrackChangeKey = "MovedTrackChangeType";
        /// <summary>
        /// Removal side of revisions: w:del, w:moveFrom and the deleted-range markers wrap removed
        /// content.
        /// </summary>
        public const string DeletedRun = "w:del";
        public const string MoveSourceRun = "w:moveFrom";
        public const string DeletedRangeStart = "w:customXmlDelRangeStart";
        public const string DeletedRangeEnd = "w:customXmlDelRangeEnd";
        public const string InsertedRangeStart = "w:customXmlInsRangeStart";
        public const string InsertedRangeEnd = "w:customXmlInsRangeEnd";
        public const string DeletedText = "w:delText";
        public const string InsertedRun = "w:ins";
        public const string MoveDestinationRun = "w:moveTo";
        public const string AuthorAttribute = "w:author";
        public const string DateAttribute = "w:date";
        public const string RunPropertiesChange = "w:rPrChange";
        public const string ParagraphPropertiesChange = "w:pPrChange";
        /// <summary>
        /// Keys that store a revision's element name, author and date for later rebuilding.
        /// </summary>
        public const string RevisionMarkerTagName = "RevisionMarkerTagName";
        public const string RevisionMarkerAuthor = "RevisionMarkerAuthor";
        public const string RevisionMarkerDate = "RevisionMarkerDate";
    }
}
