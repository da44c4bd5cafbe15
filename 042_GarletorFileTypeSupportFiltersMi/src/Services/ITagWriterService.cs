/*
 * Writes the start tags and the end tags for an abstract tag in two separate calls.
 */
using Garletor.FileTypeSupport.Framework.BilingualApi;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Services
{
    internal interface ITagWriterService
    {
        void WriteStartTags(IAbstractTag tagPair);

        void WriteEndTags(IAbstractTag tagPair);
    }
}
