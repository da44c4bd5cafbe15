/*
 * Wraps a document's properties in a container node for visitor traversal; node visitors go to the
 * document-container callback, while markup-data visitors get nothing, since the node carries no
 * markup of its own.
 */
using Garletor.DesktopEditor.EditorApi;
using Garletor.FileTypeSupport.Framework.BilingualApi;
using System.Reflection;

[DefaultMember("Item")]
internal partial class DocumentContainerNode : FrameworkContainerNode, IChangeableDocumentContainerNode
{
    /// <summary>
    /// Stores the properties as given, with no null check; the internal setter can replace them
    /// later.
    /// </summary>
    internal unsafe DocumentContainerNode(IDocumentProperties documentProperties) : base(0)
    {
        _DocumentProperties = documentProperties;
    }

    public virtual IDocumentProperties DocumentProperties
    {
        get
        {
            return _DocumentProperties;
        }
        internal set
        {
            _DocumentProperties = value;
        }
    }

    public override void AcceptNodeVisitor(INodeVisitor visitor)
    {
        visitor.VisitDocumentContainerNode(this);
    }

    public override void AcceptMarkupDataVisitor(IMarkupDataVisitor visitor)
    {
    }
}
