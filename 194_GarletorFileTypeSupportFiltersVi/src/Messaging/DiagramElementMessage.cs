namespace Garletor.FileTypeSupport.Filters.Visio.Messaging
{
    /// <summary>
    /// Carries one element of the diagram as it is reached. The closed generic type is the key that consumers are
    /// routed by, so an element published as its base type reaches the consumers of the base type only.
    /// </summary>
    internal class DiagramElementMessage<T> : IMessage
    {
        public DiagramElementMessage(T diagramElement) => DiagramElement = diagramElement;

        public T DiagramElement { get; }
    }
}
