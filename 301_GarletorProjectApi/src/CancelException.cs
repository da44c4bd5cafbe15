/*
 * Exception for a user cancellation; the parameterless form uses the resource message for that
 * case.
 */
using System;

namespace Garletor.ProjectApi
{
    [Serializable]
    public class CancelException : ProjectApiException
    {
        public CancelException() : this(StringResources.CancelException_CancelledByUserRequest) {}
        public CancelException(string message) : base(message) {}
    }
}
