/*
 * Supplies the tag names, attribute names and format strings for Word revision markup, together
 * with the metadata keys that carry revision details. The templates build start tags, self-closing
 * markers and end tags by composite formatting. AllTags collects the tags that wrap or bound
 * revised content.
 */
using System.Collections.Generic;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Constants
{
    internal static class TrackChangesConstants
    {
        /// <summary>
        /// Slot 0 is the tag name, slot 1 the id, slot 2 the author and slot 3 the date. For
        /// example, w:ins, 3 and Editor give &lt;w:ins w:id="3" w:author="Editor" w:date="..."&gt;,
        /// with each value inserted unescaped.
        /// </summary>
        public const string RevisionStartTemplate = "<{0} w:id=\"{1}\" w:author=\"{2}\" w:date=\"{3}\">";
        /// <summary>
        /// Same slots as RevisionStartTemplate but self-closing, so no RevisionEndTag follows it.
        /// </summary>
        public const string ContentControlRevisionStartTemplate = "<{0} w:id=\"{1}\" w:author=\"{2}\" w:date=\"{3}\"/>";
        /// <summary>
        /// Closes a start tag built from RevisionStartTemplate, so slot 0 must be given the same
        /// tag name.
        /// </summary>
        public const string RevisionEndTag = "</{0}>";
        /// <summary>
        /// Produces a self-closing tag with only an id, for example &lt;w:customXmlDelRangeEnd
        /// w:id="3"/&gt;.
        /// </summary>
        public const string RevisionWithId = "<{0} w:id=\"{1}\"/>";
        public const string MovedTrackChangeKey = "MovedTrackChangeType";
        /// <summary>
        /// The stored text differs in spelling from the field name, so lookups must go through this
        /// constant.
        /// </summary>
        public const string ContentControlRevisionMarkerKey = "ContentControlRevisonMarker";
        public const string DeletedRun = "w:del";
        public const string MoveSourceRun = "w:moveFrom";
        public const string DeletedRangeStart = "w:customXmlDelRangeStart";
        public const string DeletedRangeEnd = "w:customXmlDelRangeEnd";
        public const string InsertedRangeStart = "w:customXmlInsRangeStart";
        public const string InsertedRangeEnd = "w:customXmlInsRangeEnd";
        public const string CustomXmlRangeStartTag = "w:customXml";
        /// <summary>
        /// Not part of AllTags, so a membership test against that list does not catch it.
        /// </summary>
        public const string DeletedText = "w:delText";
        public const string InsertedRun = "w:ins";
        public const string MoveDestinationRun = "w:moveTo";
        public const string AuthorAttribute = "w:author";
        public const string DateAttribute = "w:date";
        public const string RunPropertiesChange = "w:rPrChange";
        public const string ParagraphPropertiesChange = "w:pPrChange";
        /// <summary>
        /// Keys whose stored text equals their field names.
        /// </summary>
        public const string RevisionMarkerTagName = "RevisionMarkerTagName";
        public const string RevisionMarkerAuthor = "RevisionMarkerAuthor";
        public const string RevisionMarkerDate = "RevisionMarkerDate";
        /// <summary>
        /// Eight tags, made up of four run-level revision wrappers and four custom XML range
        /// markers. w:customXml, w:delText, w:rPrChange and w:pPrChange are left out.
        /// </summary>
        public static readonly IEnumerable<string> AllTags = new[]
                                                              {
                                                                  InsertedRun,
                                                                  MoveDestinationRun,
                                                                  MoveSourceRun,
                                                                  DeletedRun,
                                                                  DeletedRangeStart,
                                                                  DeletedRangeEnd,
                                                                  InsertedRangeStart,
                                                                  InsertedRangeEnd
                                                              };
    }
}
