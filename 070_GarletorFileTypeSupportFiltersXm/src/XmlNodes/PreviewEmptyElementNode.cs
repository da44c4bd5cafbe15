
/*
 * Preview-typed empty element that only forwards id, node type and name to EmptyElementNode.
 */
namespace Garletor.FileTypeSupport.Filters.Xml.Core.XmlNodes
{
    public class PreviewEmptyElementNode : EmptyElementNode
    {
        public PreviewEmptyElementNode(INodeIdentifier id, XmlNodeType type, string name)
            : base(id, type, name)
        {
        }
    }
}
