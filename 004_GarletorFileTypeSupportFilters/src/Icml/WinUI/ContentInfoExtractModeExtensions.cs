/*
 * Maps each ContentInfoExtractMode value to the localized text that GeneralSettings shows for it
 * in the file information list.
 */
using Garletor.FileTypeSupport.Filters.Icml.Datacontainers.ContentInfo;

namespace Garletor.FileTypeSupport.Filters.Icml.WinUI
{
    static class ContentInfoExtractModeExtensions
    {
        public static string Description(this ContentInfoExtractMode mode)
        {
            switch (mode)
            {
                case ContentInfoExtractMode.None:
                    return StringResources.DoNotExtractFileInformation;
                case ContentInfoExtractMode.DescriptionOnly:
                    return StringResources.ExtractFileDescriptionOnly;
                case ContentInfoExtractMode.DescriptionAndKeywords:
                    return StringResources.ExtractAllIinformation;
                default:
                    // Any value other than the three listed yields null rather than throwing an
                    // exception.
                    return null;
            }
        }
    }
}
