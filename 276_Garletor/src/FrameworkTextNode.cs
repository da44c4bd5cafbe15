using System;
using Garletor.DesktopEditor.Control;
using Garletor.DesktopEditor.EditorApi;
using Garletor.FileTypeSupport.Framework.BilingualApi;

/// <summary>
/// A run of text: it wraps the document's text item, so changing the node's text changes the document.
/// </summary>
internal unsafe class FrameworkTextNode : AbstractFrameworkNode, IChangeableTextNode
{
    private readonly IText _Text;

    internal FrameworkTextNode(IText text)
        : base((Tree.TreeField*)null)
    {
        _Text = text;
    }

    public virtual IText Text
    {
        get { return _Text; }
    }

    public virtual IAbstractMarkupData Item
    {
        get { return _Text; }
    }

    public override string ToString()
    {
        return _Text.Properties.Text;
    }

    public override void AcceptNodeVisitor(INodeVisitor visitor)
    {
        visitor.VisitTextNode(this);
    }

    public override void AcceptMarkupDataVisitor(IMarkupDataVisitor visitor)
    {
        visitor.VisitText(_Text);
    }
}
