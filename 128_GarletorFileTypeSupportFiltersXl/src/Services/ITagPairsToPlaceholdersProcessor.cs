/*
 * Attempts to split the tag pairs in a markup container into empty tags; the isSource flag tells
 * it whether the container holds source or target content.
 */
using Garletor.FileTypeSupport.Framework.BilingualApi;

namespace Garletor.FileTypeSupport.Filters.Xliff2.Services
{
    internal interface ITagPairsToPlaceholdersProcessor
    {
        void TrySplitTagPairIntoEmptyTags(IAbstractMarkupDataContainer container, bool isSource);
    }
}
