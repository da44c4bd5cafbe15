/*
 * Copies the name and tooltip text from public provider display info into a new internal display
 * info object, returning null when the input is null.
 */
using MideLix.API.TranslationResources.Terminology;

namespace Garletor.TranslationResourcesApi.TB.ApiAdapters.Internal
{
    internal static class TerminologyProviderDisplayInfoExtensions
    {
        public static TerminologyProviderDisplayInfo ToInternalDisplayInfo(this MideLix.API.TranslationResources.Terminology.TerminologyProviderDisplayInfo terminologyProviderDisplayInfo)
        {
            if (terminologyProviderDisplayInfo == null)
                return null;

            return new TerminologyProviderDisplayInfo
            {
                Name = terminologyProviderDisplayInfo.Name,
                TooltipText = terminologyProviderDisplayInfo.TooltipText
            };
        }
    }
}
