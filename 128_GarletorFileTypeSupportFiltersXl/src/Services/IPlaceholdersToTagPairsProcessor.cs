/*
 * Attempts to merge placeholders inside a markup container into tag pairs; the method returns
 * nothing, so any change is made to the given container.
 */
using Garletor.FileTypeSupport.Framework.BilingualApi;

namespace Garletor.FileTypeSupport.Filters.Xliff2.Services
{
    internal interface IPlaceholdersToTagPairsProcessor
    {
        void TryMergePlaceholdersIntoTags(IAbstractMarkupDataContainer container);
    }
}
