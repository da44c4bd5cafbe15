
/*
 * Preview-typed text node that forwards its id and value to XmlTextNode unchanged.
 */
namespace Garletor.FileTypeSupport.Filters.Xml.Core.XmlNodes
{
    public class PreviewTextNode : XmlTextNode
    {
        public PreviewTextNode(INodeIdentifier id, string value)
            : base(id, value)
        {
        }
    }
}
