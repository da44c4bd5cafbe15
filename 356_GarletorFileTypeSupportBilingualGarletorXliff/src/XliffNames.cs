/*
 * Holds the element, attribute and marker-type names as string constants, so that reading and
 * writing the bilingual document use the same spellings. The writer pairs these names with the
 * XLIFF namespace and declares the file type's prefix on the root element. The parser pairs them
 * with namespaces to find elements.
 */
namespace Garletor.FileTypeSupport.Bilingual.GarletorXliff
{
    /// <summary>
    /// The names of the bilingual document: XLIFF 1.2 elements, and the file type's own elements and attributes in its
    /// namespace for what XLIFF does not hold.
    /// </summary>
    internal static class XliffNames
    {
        public const string XliffNamespace = "urn:oasis:names:tc:xliff:document:1.2";
        public const string GarletorNamespace = "http://garletor.com/FileTypes/GarletorXliff/1.0";
        /// <summary>
        /// The writer declares this prefix on the root xliff element. The file type's own elements
        /// written inside it can then reuse the prefix without declaring it again.
        /// </summary>
        public const string GarletorPrefix = "garletor";

        // XLIFF
        public const string Xliff = "xliff";
        public const string File = "file";
        public const string Header = "header";
        public const string Body = "body";
        public const string TransUnit = "trans-unit";
        public const string Source = "source";
        public const string Target = "target";
        public const string G = "g";
        public const string X = "x";
        public const string Mrk = "mrk";
        public const string Id = "id";
        public const string Mid = "mid";
        /// <summary>
        /// Attribute of an mrk element whose value is one of the marker types below.
        /// </summary>
        public const string MarkerType = "mtype";
        public const string Original = "original";
        public const string SourceLanguage = "source-language";
        public const string TargetLanguage = "target-language";
        public const string DataType = "datatype";
        public const string Translate = "translate";

        // Marker types
        public const string SegmentMarker = "seg";
        public const string LockedMarker = "protected";
        public const string CommentMarker = "x-garletor-comment";
        public const string RevisionMarker = "x-garletor-revision";
        public const string LocationMarker = "x-garletor-location";
        public const string OtherMarker = "x-garletor-other";

        // The file type's own
        public const string DocInfo = "doc-info";
        public const string RepetitionDefinitions = "rep-defs";
        public const string RepetitionDefinition = "rep-def";
        public const string Entry = "entry";
        public const string FileInfo = "file-info";
        public const string FileTypeInfo = "filetype-info";
        public const string FileTypeId = "filetype-id";
        public const string Conversion = "conversion";
        public const string SniffInformation = "sniff-info";
        public const string DependencyFiles = "dependency-files";
        public const string DependencyFile = "dependency-file";
        public const string ZippedFile = "zipped-file";
        public const string InternalFile = "internal-file";
        public const string Comments = "comments";
        public const string UnitInfo = "unit-info";
        public const string Contexts = "cxts";
        public const string Context = "cxt";
        public const string Structure = "node";
        public const string SegmentDefinitions = "seg-defs";
        /// <summary>
        /// This element name is spelled the same as SegmentMarker, but that one is an mtype
        /// attribute value and this one is a local element name, so the two do not clash.
        /// </summary>
        public const string Segment = "seg";
        public const string Origin = "origin";
        public const string PreviousOrigin = "prev-origin";
        public const string TagDefinitions = "tag-defs";
        public const string Tag = "tag";
        /// <summary>
        /// These three share their local names with XLIFF inline elements, but they are listed
        /// among the file type's own names.
        /// </summary>
        public const string StartTag = "bpt";
        public const string EndTag = "ept";
        public const string Placeholder = "ph";
        public const string Content = "content";
        public const string SubSegment = "sub";
        public const string Formatting = "fmt";
        public const string MarkerDefinitions = "marker-defs";
        public const string CommentDefinition = "cmt";
        public const string RevisionDefinition = "rev";
        public const string Properties = "props";
        public const string Value = "value";
        public const string Key = "key";
        public const string Lock = "lock";
        /// <summary>
        /// This is a plain "type" attribute, different from the XLIFF "mtype" attribute held in
        /// MarkerType.
        /// </summary>
        public const string MarkerTypeAttribute = "type";
    }
}
