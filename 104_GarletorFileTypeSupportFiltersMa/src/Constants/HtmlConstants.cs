/*
 * HTML tag delimiters: the opening bracket, the opening bracket with a slash for closing tags, and
 * the closing bracket.
 */
namespace Garletor.FileTypeSupport.Filters.Markdown.Constants
{
    internal static class HtmlConstants
    {
        public const string StartTag = "<";
        public const string EndStartTag = "</";
        public const string EndTag = ">";
    }
}
