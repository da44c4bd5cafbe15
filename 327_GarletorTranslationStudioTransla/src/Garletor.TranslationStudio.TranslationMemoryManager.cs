/*
 * Wraps an existing exception under a new message, so TelemetryRecorder can report both together.
 */
using System;
using Garletor.Desktop.Platform.Services;

namespace Garletor.TranslationStudio.TranslationMemoryManager
{
    public class TelemetryException : Exception
    {
        public TelemetryException(string message, Exception innerException) : base(message, innerException)
        {
        }
    }

}
