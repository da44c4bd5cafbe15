/*
 * Returns the tag writer service chosen for a given tag pair.
 */
using Garletor.FileTypeSupport.Framework.BilingualApi;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Services
{
    internal interface ITagWriterServiceFactory
    {
        ITagWriterService GetService(ITagPair tagPair);
    }
}
