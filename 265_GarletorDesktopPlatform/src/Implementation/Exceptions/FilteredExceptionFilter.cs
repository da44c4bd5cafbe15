/*
 * Turns an exception into display info only when it is a FilteredExceptionMessage whose message is
 * non-empty; that message becomes the displayed text, passed with true.
 */
using System;
using Garletor.ComponentModel;
using Garletor.Desktop.Platform.Logging;
using Garletor.Platform.Interfaces.ExceptionHandling;
using Garletor.Core.Utilities.Logging;

namespace Garletor.Desktop.Platform.Implementation.Exceptions
{
    [ExceptionDisplayFilter(Id="FilteredExceptionFilter", Name="FilteredExceptionFilter_ExtensionName")]
    class FilteredExceptionFilter : IExceptionDisplayFilter
    {
        public ExceptionDisplayInfo GetExceptionInfo(Exception ex)
        {
            FilteredExceptionMessage filteredException = ex as FilteredExceptionMessage;
            if (filteredException != null)
            {
                string infoString = filteredException.Message;
                if (!string.IsNullOrEmpty(infoString))
                {
                    return new ExceptionDisplayInfo(infoString, true);
                }
            }

            // Null tells the caller this filter does not handle the exception, including a
            // matching exception whose message is null or empty.
            return null;
        }
    }
}
