/*
 * Converts project API and invalid-version exceptions into a ProjectAutomationException that keeps
 * the original message and holds the original as its inner exception; any other exception is
 * returned unchanged.
 */
using System;
using Garletor.ProjectApi;
using Garletor.ProjectAutomation.Core;

namespace Garletor.ProjectAutomation.FileBased
{
    internal static class ExceptionMapper
    {
        public static Exception MapException(Exception exception)
        {
            var exceptionFile = exception as ProjectApiException;
            if (exceptionFile != null)
            {
                return new ProjectAutomationException(exceptionFile.Message, exceptionFile);
            }
            var exceptionVersion = exception as InvalidVersionException;
            if (exceptionVersion != null)
            {
                return new ProjectAutomationException(exceptionVersion.Message, exceptionVersion);
            }

            // Any other type comes back as the same instance, and null input returns null because
            // both as-casts fail.
            return exception;
        }
    }
}
