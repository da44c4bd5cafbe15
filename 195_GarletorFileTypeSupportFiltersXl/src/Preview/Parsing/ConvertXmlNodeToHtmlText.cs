using System.Net;
using System.Text;
using System.Xml;
using Garletor.FileTypeSupport.Filters.Xliff.Infrastructure.ParserMessages;

namespace Garletor.FileTypeSupport.Filters.Xliff.Preview.Parsing
{
    /// <summary>
    /// Shows an inline element of a preview as the HTML-encoded markup of its tag, with its
    /// attributes: a start, end or empty tag.
    /// </summary>
    internal class ConvertXmlNodeToHtmlText
    {
        private readonly XmlNodeParsed _node;

        public ConvertXmlNodeToHtmlText(XmlNodeParsed node)
        {
            _node = node;
        }

        public StringBuilder Parse()
        {
            var markup = new StringBuilder("<");
            if (_node.NodeType == XmlNodeType.EndElement)
            {
                markup.Append('/');
            }

            markup.Append(_node.Name);
            foreach (var attribute in _node.Attributes)
            {
                markup.Append(' ').Append(attribute.Name).Append("=\"").Append(attribute.Value).Append('"');
            }

            markup.Append(_node.IsEmptyElement ? "/>" : ">");
            return new StringBuilder(WebUtility.HtmlEncode(markup.ToString()));
        }
    }
}
