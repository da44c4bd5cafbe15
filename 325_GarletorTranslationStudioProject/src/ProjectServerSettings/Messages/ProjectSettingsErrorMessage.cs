/*
 * Message that wraps an exception and exposes it along with its Message text; with a null
 * exception, reading Message throws.
 */
using System;

namespace Garletor.TranslationStudio.ProjectManagement.ProjectServerSettings.Messages
{
    public class ProjectSettingsErrorMessage
    {
        private readonly Exception _exception;

        public ProjectSettingsErrorMessage(Exception exception)
        {
            _exception = exception;
        }

        public string Message => _exception.Message;

        public Exception Exception => _exception;
    }
}
