/*
 * Contract for turning the file at a given path into a Markdig MarkdownDocument.
 */
using Markdig.Syntax;

namespace Garletor.FileTypeSupport.Filters.Markdown.Parser
{
    internal interface IParser
    {
        MarkdownDocument Parse(string filePath);
    }
}
