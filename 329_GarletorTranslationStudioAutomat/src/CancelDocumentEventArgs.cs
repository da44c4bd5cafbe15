using System.ComponentModel;

namespace Garletor.TranslationStudioAutomation.IntegrationApi
{
    /// <summary>
    /// Cancelable StudioDocument event argument implementation
    /// </summary>
    public class CancelDocumentEventArgs : CancelEventArgs
    {
        /// <summary>
        /// Created only inside this assembly; handlers read Document and may set Cancel.
        /// </summary>
        internal CancelDocumentEventArgs(IStudioDocument document)
        {
            Document = document;
        }

        /// <summary>
        /// Studio document being related to this event
        /// </summary>
        public IStudioDocument Document { get; }
    }
}
