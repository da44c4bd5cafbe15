/*
 * Turns a comment's date into a string by handing it to the shared date-time processor's UTC
 * conversion, adding no formatting of its own.
 */
namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Common
{
    using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Services.DateTime;
    using Garletor.FileTypeSupport.Framework.NativeApi;

    internal class CommentDateProvider : ICommentDateProvider
    {
        private readonly DateTimeProcessorService _dateTimeProcessorService;

        public CommentDateProvider(DateTimeProcessorService dateTimeProcessorService)
        {
            _dateTimeProcessorService = dateTimeProcessorService;
        }

        /// <summary>
        /// Reads comment.Date directly, so a null comment throws before any conversion happens.
        /// </summary>
        public string GetCommentDate(IComment comment)
        {
            return _dateTimeProcessorService.ConvertToUtcDateTimeRepresentation(comment.Date);
        }
    }
}
