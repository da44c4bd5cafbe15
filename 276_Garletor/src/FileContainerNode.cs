/*
 * Wraps a file's properties in a container node; node visitors go to the file-container callback,
 * and markup-data visitors are ignored because the node itself holds no markup.
 */
using Garletor.FileTypeSupport.Framework.BilingualApi;
using Garletor.DesktopEditor.EditorApi;
using System.Reflection;

[DefaultMember("Item")]
internal partial class FileContainerNode : FrameworkContainerNode, IChangeableFileContainerNode
{
    /// <summary>
    /// The properties are kept as passed, without a null check.
    /// </summary>
    internal unsafe FileContainerNode(IFileProperties fileProperties) : base(0)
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

    public override void AcceptMarkupDataVisitor(IMarkupDataVisitor visitor)
    {
    }
}
