/*
 * Supplies comment dates for output by passing each comment's Date to DateTimeProcessorService and
 * returning that service's UTC string representation; the service decides the exact text format.
 */
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Services;
using Garletor.FileTypeSupport.Framework.NativeApi;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Common
{
    internal class CommentDateProvider : ICommentDateProvider
    {
        private readonly DateTimeProcessorService _dateTimeProcessorService;

        public CommentDateProvider(DateTimeProcessorService dateTimeProcessorService)
        {
            _dateTimeProcessorService = dateTimeProcessorService;
        }

        public string GetCommentDate(IComment comment)
        {
            return _dateTimeProcessorService.ConvertToUtcDateTimeRepresentation(comment.Date);
        }
    }
}
