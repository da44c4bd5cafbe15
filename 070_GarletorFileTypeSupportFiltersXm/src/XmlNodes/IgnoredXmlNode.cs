/*
 * Defines an XML node kind built with XmlNodeType.None instead of a specific type.
 */
namespace Garletor.FileTypeSupport.Filters.Xml.Core.XmlNodes
{
    public class IgnoredXmlNode : XmlNode
    {
        /// <summary>
        /// Only an identifier is taken; the node type is fixed.
        /// </summary>
        public IgnoredXmlNode(INodeIdentifier id) : base(id, XmlNodeType.None) { }
    }
}
