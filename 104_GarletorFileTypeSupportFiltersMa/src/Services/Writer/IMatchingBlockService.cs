/*
 * Contract that finds the Markdig leaf block that matches a given paragraph unit.
 */
using Markdig.Syntax;
using Garletor.FileTypeSupport.Framework.BilingualApi;

namespace Garletor.FileTypeSupport.Filters.Markdown.Services.Writer
{
    internal interface IMatchingBlockService
    {
        LeafBlock GetMatchingBlock(IParagraphUnit paragraphUnit);
    }
}
