namespace Garletor.DesktopEditor.EditorApi
{
    /// <summary>
    /// Common interface for all mutable document nodes - the document tree is made up of
    /// instances of classes implementing this interface.
    /// </summary>
    public interface IChangeableNode: ITreeNode<IChangeableNode, IChangeableContainerNode>
    {
        /// <summary>
        /// A null insertBefore appends the node to the end of the new container.
        /// </summary>
        void MoveTo(IChangeableContainerNode newContainer, IChangeableNode insertBefore);

        void RemoveFromParent();

        void AcceptNodeVisitor(INodeVisitor visitor);
    }
}
