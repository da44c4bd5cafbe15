/*
 * Returns the message of a FilteredExceptionMessage as display info, passing true as the second
 * constructor argument, which the connection filter's helper calls showExceptionDetail; any other
 * exception, or an empty message, yields null.
 */
using Garletor.MultiTerm.Desktop.Platform.Logging;

namespace Garletor.MultiTerm.Desktop.Platform.Implementation.Exceptions
{
    [ExceptionDisplayFilter(Id = "FilteredExceptionFilter", Name = "FilteredExceptionFilter_ExtensionName")]
    internal class FilteredExceptionFilter : IExceptionDisplayFilter
    {
        public ExceptionDisplayInfo GetExceptionInfo(System.Exception ex)
        {
            FilteredExceptionMessage message = ex as FilteredExceptionMessage;
            if (message != null && !string.IsNullOrEmpty(message.Message))
            {
                return new ExceptionDisplayInfo(message.Message, true);
            }
            return null;
        }
    }
}
