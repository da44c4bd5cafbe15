/*
 * Turns the properties of a bilingual revision into a date string; the format is left to
 * implementers.
 */
using Garletor.FileTypeSupport.Framework.BilingualApi;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Common
{
    internal interface IRevisionDateProvider
    {
        string GetRevisionDate(IRevisionProperties revisionProperty);
    }
}
