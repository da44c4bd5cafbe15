/*
 * Supplies a revision's date as text. It passes the revision's Date to the injected
 * DateTimeProcessorService, which returns its UTC representation.
 */
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Services;
using Garletor.FileTypeSupport.Framework.BilingualApi;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Common
{
    internal class RevisionDateProvider : IRevisionDateProvider
    {
        private readonly DateTimeProcessorService _dateTimeProcessorService;

        public RevisionDateProvider(DateTimeProcessorService dateTimeProcessorService)
        {
            _dateTimeProcessorService = dateTimeProcessorService;
        }

        public string GetRevisionDate(IRevisionProperties revisionProperty)
        {
            // revisionProperty must not be null. Only its Date is read, and the returned string is
            // passed through unchanged.
            string date = _dateTimeProcessorService.ConvertToUtcDateTimeRepresentation(revisionProperty.Date);
            
            return date;
        }
    }
}
