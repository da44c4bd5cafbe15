using System;

namespace Garletor.MultiTerm.Desktop.Platform.Implementation.Exceptions
{
    [ExceptionDisplayFilter(Id = "InvalidVersionExceptionFilter", Name = "InvalidVersionExceptionFilter_ExtensionName")]
    internal class InvalidVersionExceptionFilter : IExceptionDisplayFilter
    {
        public ExceptionDisplayInfo GetExceptionInfo(Exception ex)
        {
            // The exception type is matched by its full name, so that its assembly need not be referenced.
            if (Equals(ex.GetType().FullName, "Garletor.ProjectApi.InvalidVersionException"))
            {
                return new ExceptionDisplayInfo(ex.Message, DisplayMessageType.Information);
            }
            return null;
        }
    }
}
