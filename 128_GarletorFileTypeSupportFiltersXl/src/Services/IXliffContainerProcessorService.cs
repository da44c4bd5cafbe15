/*
 * Fills a markup container from XLIFF resource string content; ProcessLockedContainer takes the
 * same two arguments as ProcessContentContainer but is the entry point for locked content.
 */
using Garletor.FileTypeSupport.Framework.BilingualApi;
using Localization.Xliff.OM.Core;

namespace Garletor.FileTypeSupport.Filters.Xliff2.Services
{
    internal interface IXliffContainerProcessorService
    {
        void ProcessContentContainer(IAbstractMarkupDataContainer abstractMarkupDataContainer, IResourceStringContentContainer resourceStringContentContainer);

        void ProcessLockedContainer(IAbstractMarkupDataContainer tagPair, IResourceStringContentContainer resourceStringContentContainer);
    }
}
