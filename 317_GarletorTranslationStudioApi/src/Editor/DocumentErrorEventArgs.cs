using System;
using Garletor.TranslationStudio.Api.Implementation.Editor.EventArgs;

namespace Garletor.TranslationStudio.Api.Editor
{
    /// <summary>
    /// The error with which a document failed to load or to save; a handler that reports it sets Handled.
    /// </summary>
    public class DocumentErrorEventArgs : ErrorEventArgs
    {
        public DocumentErrorEventArgs(Exception exception)
            : base(exception)
        {
        }
    }
}
