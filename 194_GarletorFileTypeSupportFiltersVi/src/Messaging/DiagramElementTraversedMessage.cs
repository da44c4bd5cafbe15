namespace Garletor.FileTypeSupport.Filters.Visio.Messaging
{
    /// <summary>
    /// Sent once everything an element of the diagram holds has been published, so that what was opened for it can
    /// be closed.
    /// </summary>
    internal class DiagramElementTraversedMessage<T> : IMessage
    {
        public DiagramElementTraversedMessage(T diagramElement) => DiagramElement = diagramElement;

        public T DiagramElement { get; }
    }
}
