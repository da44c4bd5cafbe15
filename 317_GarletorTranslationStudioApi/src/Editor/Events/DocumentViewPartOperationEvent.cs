namespace Garletor.TranslationStudio.Api.Editor.Events
{
    /// <summary>
    /// Defines an event object containing information about a change in the editor view.
    /// </summary>
    public class DocumentViewPartOperationEvent
    {
        /// <summary>
        /// Carries the view that changed and the kind of change. Both values are fixed once the
        /// event object is built.
        /// </summary>
        public DocumentViewPartOperationEvent(IDocumentViewPart viewPart,
            DocumentViewPartOperation operation)
        {
            // Stored as given; null is not rejected here.
            ViewPart = viewPart;
            Operation = operation;
        }

        /// <summary>
        /// Gets the editor view associated with this event.
        /// </summary>
        public IDocumentViewPart ViewPart { get; }

        /// <summary>
        /// Gets the type of event.
        /// </summary>
        public DocumentViewPartOperation Operation { get; }
    }
}
