/*
 * Document-level node in the bilingual node tree: it wraps the document's properties and routes
 * node visitors to their document-container handler, while markup-data visitors get nothing from
 * it.
 */
using System.Reflection;
using Garletor.DesktopEditor.EditorApi;
using Garletor.FileTypeSupport.Framework.BilingualApi;

[DefaultMember("Item")]
internal partial class DocumentContainerNode : FrameworkContainerNode, IChangeableDocumentContainerNode
{
    internal unsafe DocumentContainerNode(IDocumentProperties documentProperties)
        : base(0)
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

    /// <summary>
    /// Does nothing, so a markup-data visitor that reaches this node collects no content from it.
    /// </summary>
    public override void AcceptMarkupDataVisitor(IMarkupDataVisitor visitor)
    {
    }
}
