
/*
 * Marks attributes as preview attributes by type alone, since the constructor passes every
 * argument unchanged to AttributeNode and adds nothing.
 */
namespace Garletor.FileTypeSupport.Filters.Xml.Core.XmlNodes
{
    public class PreviewAttributeNode : AttributeNode
    {
        public PreviewAttributeNode(INodeIdentifier id, string prefix, string localName, string xmlNamespace, string value, ElementNode parent)
            : base(id, prefix, localName, xmlNamespace, value, parent)
        {
        }
    }

}
