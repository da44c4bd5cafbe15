
/*
 * Preview-typed significant whitespace, written by PreviewSignificantWhitespaceConsumer, whose id
 * and value pass straight to the base.
 */
namespace Garletor.FileTypeSupport.Filters.Xml.Core.XmlNodes
{
    public class PreviewSignificantWhitespaceNode : SignificantWhitespaceNode
    {
        public PreviewSignificantWhitespaceNode(INodeIdentifier id, string value)
            : base(id, value)
        {
        }
    }
}
