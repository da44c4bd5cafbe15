using System.Collections.Generic;
using Markdig.Helpers;
using Markdig.Parsers;
using Markdig.Syntax;

namespace Garletor.FileTypeSupport.Filters.Markdown.Parser.Admonitions
{
    /// <summary>
    /// Leaf block for a callout opened by three marker characters, either indented style with "!"
    /// or fenced style with ":".
    /// </summary>
    internal class AdmonitionBlock : LeafBlock
    {
        /// <summary>
        /// The opening chararcter found for the fenced admonition.
        /// </summary>
        public char OpeningCharacter { get; set; }

        /// <summary>
        /// Contains the number of spaces found after the opening character.
        /// </summary>
        public int NumberOfSpacesAfterOpening { get; set; }

        /// <summary>
        /// The admonition type.
        /// </summary>
        public string Type { get; set; }

        /// <summary>
        /// The admonition css classes.
        /// Multiple classes, can be added after the Type in the header.
        /// </summary>
        public IEnumerable<string> CssClasses { get; set; }

        /// <summary>
        /// The admonition title.
        /// </summary>
        public string Title { get; set; }

        /// <summary>
        /// Indicates if the current admonition is fenced (as opposed to indented).
        /// </summary>
        public bool IsFenced { get; set; }

        public AdmonitionBlock(BlockParser parser) : base(parser)
        {
        }
    }
}
