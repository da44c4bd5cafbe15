/*
 * Produces a revision's date string through the same date-time processor's UTC conversion that
 * comment dates use, so both come out in one representation.
 */
namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Common
{
    using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Services.DateTime;
    using Garletor.FileTypeSupport.Framework.BilingualApi;

    internal class RevisionDateProvider : IRevisionDateProvider
    {
        private readonly DateTimeProcessorService _dateTimeProcessorService;

        public RevisionDateProvider(DateTimeProcessorService dateTimeProcessorService)
        {
            _dateTimeProcessorService = dateTimeProcessorService;
        }

        /// <summary>
        /// Virtual, so a subclass can change how the date string is produced; this version passes
        /// revisionProperty.Date unchanged to the conversion.
        /// </summary>
        public virtual string GetRevisionDate(IRevisionProperties revisionProperty)
        {
            return _dateTimeProcessorService.ConvertToUtcDateTimeRepresentation(revisionProperty.Date);
        }
    }
}
