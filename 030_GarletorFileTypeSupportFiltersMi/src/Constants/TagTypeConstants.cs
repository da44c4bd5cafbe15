/*
 * String values for tag type metadata: TagType is the key, and the other constants name kinds of
 * tagged content such as notes, links, fields, drawings, content controls and equations.
 */
namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Constants
{
    internal static class TagTypeConstants
    {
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
        /// The stored value is SmartArt, not Diagram, so matching by value must use that string.
        /// </summary>
        public const string Diagram = "SmartArt";
        public const string Chart = "Chart";
        public const string BlockContentControl = "BlockContentControl";
        public const string InlineContentControl = "InlineContentControl";
        public const string Equation = "Equation";
    }
}
