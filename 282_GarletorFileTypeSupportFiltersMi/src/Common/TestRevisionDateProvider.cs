/*
 * Implements the revision date provider by ignoring the revision properties it is given and
 * returning the same fixed timestamp string on every call.
 */
using Garletor.FileTypeSupport.Framework.BilingualApi;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Common
{
    internal class TestRevisionDateProvider : IRevisionDateProvider
    {
        public string GetRevisionDate(IRevisionProperties revisionProperty)
        {
            return "2012-11-22T14:33:33Z";
        }
    }
}
