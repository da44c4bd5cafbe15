/*
 * Keeps one static, process-wide table that maps context type strings to the name, short code,
 * description and color used to show them. The property has no setter, but the dictionary itself
 * can still be changed, so entries a file type adds or edits are seen by every later reader.
 * Entries are mutable ContextData objects; clone one before changing it if other readers must keep
 * the original. Keys are compared ordinally, so a lookup must match the case exactly.
 */
using System;
using System.Collections.Generic;
using System.Drawing;

namespace Garletor.FileTypeSupport.Framework.Core.Utilities.NativeApi
{
    /// <summary>
    /// The standard context types and how they are shown (name, short code, description and color), by context type.
    /// File types add their own types to <see cref="StandardContextData"/>.
    /// </summary>
    public static class StandardContextTypes
    {
        /// <summary>
        /// How a context type is shown.
        /// </summary>
        public class ContextData : ICloneable
        {
            /// <summary>
            /// Stores each argument as given, with no checks, so any of the strings may be null.
            /// </summary>
            public ContextData(string name, string code, string description, Color color)
            {
                Name = name;
                Code = code;
                Description = description;
                Color = color;
            }

            /// <summary>
            /// Every property is settable; changing one on an entry taken from StandardContextData
            /// changes it for all code that reads that entry.
            /// </summary>
            public string Name { get; set; }

            public string Code { get; set; }

            public string Description { get; set; }

            /// <summary>
            /// Color is a struct, so reading this property gives a copy; to change the shown color,
            /// assign a new Color to the property.
            /// </summary>
            public Color Color { get; set; }

            /// <summary>
            /// MemberwiseClone copies all four properties; strings are immutable and Color is a
            /// struct, so the clone shares nothing that a change to it can reach.
            /// </summary>
            public object Clone() => MemberwiseClone();
        }

        /// <summary>
        /// A key repeated in this initializer would make Add throw while the type is being
        /// initialized, so every key here must be unique. At run time, Add also throws on an
        /// existing key, while the indexer replaces the entry. Codes are not unique ("TC" is used
        /// by both "garletor:cell" and "x-tm-table-cell"), so a code cannot serve as a reverse key.
        /// Colors made with three arguments get alpha 255. Of the "x-tm-" entries,
        /// "x-tm-length-info" is the only one not in the set in TMMatchContextTypes.
        /// </summary>
        public static Dictionary<string, ContextData> StandardContextData { get; } = new Dictionary<string, ContextData>(StringComparer.Ordinal)
        {
            { "garletor:paragraph", new ContextData("Paragraph", "P", "A paragraph", Color.FromArgb(255, 255, 255)) },
            { "garletor:title", new ContextData("Title", "TI", "A title", Color.FromArgb(255, 230, 200)) },
            { "garletor:section", new ContextData("Section", "SEC", "A section", Color.FromArgb(230, 230, 250)) },
            { "garletor:group", new ContextData("Group", "GRP", "A group", Color.FromArgb(240, 240, 240)) },
            { "garletor:table", new ContextData("Table", "TAB", "A table", Color.FromArgb(200, 230, 255)) },
            { "garletor:table-row", new ContextData("Table row", "TR", "A row of a table", Color.FromArgb(210, 235, 255)) },
            { "garletor:cell", new ContextData("Cell", "TC", "A cell of a table", Color.FromArgb(220, 240, 255)) },
            { "garletor:comment", new ContextData("Comment", "CMT", "A comment", Color.FromArgb(255, 255, 200)) },
            { "garletor:footnote", new ContextData("Footnote", "FN", "A footnote", Color.FromArgb(230, 255, 230)) },
            { "garletor:endnote", new ContextData("Endnote", "EN", "An endnote", Color.FromArgb(230, 255, 230)) },
            { "garletor:note", new ContextData("Note", "N", "A note", Color.FromArgb(255, 250, 205)) },
            { "garletor:hyperlink", new ContextData("Hyperlink", "HL", "A hyperlink", Color.FromArgb(200, 220, 255)) },
            { "garletor:field", new ContextData("Field", "FLD", "A field", Color.FromArgb(245, 245, 220)) },
            { "garletor:caption", new ContextData("Caption", "CAP", "A caption", Color.FromArgb(255, 240, 245)) },
            { "garletor:textbox", new ContextData("Text box", "TB", "A text box", Color.FromArgb(240, 255, 240)) },
            { "garletor:frame", new ContextData("Frame", "FR", "A frame", Color.FromArgb(240, 248, 255)) },
            { "garletor:element", new ContextData("Element", "E", "An element", Color.FromArgb(245, 245, 245)) },
            { "garletor:cdata", new ContextData("CDATA", "CDATA", "A CDATA section", Color.FromArgb(255, 228, 225)) },
            { "garletor:sid", new ContextData("Structure id", "SID", "The id of a structure element", Color.FromArgb(255, 255, 255)) },
            { "garletor:worksheet", new ContextData("Worksheet", "WS", "A worksheet", Color.FromArgb(224, 255, 255)) },
            { "garletor:slide", new ContextData("Slide", "SL", "A slide", Color.FromArgb(255, 239, 213)) },
            { "garletor:masterpage", new ContextData("Master page", "MP", "A master page", Color.FromArgb(250, 235, 215)) },
            { "garletor:autoshape", new ContextData("Shape", "SH", "A shape", Color.FromArgb(240, 255, 255)) },
            { "garletor:chartshape", new ContextData("Chart", "CH", "A chart", Color.FromArgb(240, 255, 255)) },
            { "garletor:document-property", new ContextData("Document property", "DP", "A property of the document", Color.FromArgb(255, 250, 240)) },
            { "garletor:keywords", new ContextData("Keywords", "KW", "The keywords of the document", Color.FromArgb(255, 250, 240)) },
            { "garletor:copyright", new ContextData("Copyright", "CR", "A copyright notice", Color.FromArgb(255, 250, 240)) },
            { "garletor:address", new ContextData("Address", "ADR", "An address", Color.FromArgb(255, 250, 240)) },
            { "garletor:ordered-list", new ContextData("Numbered list", "OL", "A numbered list", Color.FromArgb(245, 255, 250)) },
            { "garletor:unordered-list", new ContextData("Bulleted list", "UL", "A bulleted list", Color.FromArgb(245, 255, 250)) },
            { "garletor:story", new ContextData("Story", "ST", "A story", Color.FromArgb(255, 255, 240)) },
            { "garletor:text-on-path", new ContextData("Text on path", "TOP", "Text on a path", Color.FromArgb(255, 255, 240)) },
            { "garletor:x-ref-content", new ContextData("Cross-reference", "XR", "The content of a cross-reference", Color.FromArgb(255, 255, 240)) },
            { "x-tm-heading", new ContextData("Heading", "H", "A heading", Color.FromArgb(255, 228, 196)) },
            { "x-tm-listitem", new ContextData("List item", "LI", "An item of a list", Color.FromArgb(245, 255, 250)) },
            { "x-tm-table-cell", new ContextData("Table cell", "TC", "A cell of a table", Color.FromArgb(220, 240, 255)) },
            { "x-tm-table-heading", new ContextData("Table heading", "TH", "A heading cell of a table", Color.FromArgb(200, 225, 255)) },
            { "x-tm-header-footer", new ContextData("Header or footer", "HF", "A header or a footer", Color.FromArgb(230, 230, 230)) },
            { "x-tm-index-entry", new ContextData("Index entry", "IX", "An entry of an index", Color.FromArgb(255, 245, 238)) },
            { "x-tm-tag", new ContextData("Tag", "TAG", "A tag", Color.FromArgb(245, 245, 245)) },
            { "x-tm-length-info", new ContextData("Length information", "LEN", "The length the content may have", Color.FromArgb(255, 255, 224)) }
        };
    }
}
