/*
 * File-level node in the bilingual node tree: it carries the file's properties, which can be
 * replaced only from inside the assembly, and sends node visitors to their file-container handler.
 */
using System.Reflection;
using Garletor.DesktopEditor.EditorApi;
using Garletor.FileTypeSupport.Framework.BilingualApi;

[DefaultMember("Item")]
internal partial class FileContainerNode : FrameworkContainerNode, IChangeableFileContainerNode
{
    internal unsafe FileContainerNode(IFileProperties fileProperties)
        : base(0)
    {
        _FileProperties = fileProperties;
    }

    public virtual IFileProperties FileProperties
    {
        get
        {
            return _FileProperties;
        }
        internal set
        {
            _FileProperties = value;
        }
    }

    public override void AcceptNodeVisitor(INodeVisitor visitor)
    {
        visitor.VisitFileContainerNode(this);
    }

    /// <summary>
    /// Markup-data visitors get no callback from this node.
    /// </summary>
    public override void AcceptMarkupDataVisitor(IMarkupDataVisitor visitor)
    {
    }
}
