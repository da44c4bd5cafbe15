/*
 * Contract that updates a tag pair's auto-cloned status, uses an out flag to report whether to
 * close the pair, and checks whether a pair comes first in its group.
 */
using Garletor.FileTypeSupport.Framework.BilingualApi;

namespace Garletor.FileTypeSupport.Filters.Markdown.Services.Writer
{
    internal interface IAutoClonedTagPairService
    {
        bool UpdateAutoClonedStatus(ITagPair tagPair, out bool shouldClose);

        bool IsFirstAutoClonedTagPairOfGroup(ITagPair tagPair);
    }
}
