/*
 * Contract for turning a bilingual revision's properties into its date string.
 */
namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Common
{
    using Framework.BilingualApi;

    internal interface IRevisionDateProvider
    {
        string GetRevisionDate(IRevisionProperties revisionProperty);
    }
}
