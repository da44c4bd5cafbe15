/*
 * The two token kinds produced by the WebVTT tag parser: decoded text, and a tag with its raw text
 * and parsed parts.
 */
using System.Collections.Generic;

namespace Garletor.FileTypeSupport.Filters.Subtitles.Parser.Vtt.Content.Tags
{
    internal class TextToken : IToken
    {
        public string Content { get; }

        public TextToken(string content)
        {
            Content = content;
        }
    }

    internal class TagToken : IToken
    {
        public string Content { get; set; }

        public string TagName { get; set; }

        public bool IsEndTag { get; set; }

        public List<string> Classes { get; set; }

        public string Annotation { get; set; }

        /// <summary>
        /// Set later by the pairing helper, not by the parser.
        /// </summary>
        public bool HasPair { get; set; }
    }
}
