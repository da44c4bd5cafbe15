using System.Web;
using System.Xml;
using Garletor.FileTypeSupport.Filters.Ttx.Common;
using Garletor.FileTypeSupport.Filters.Ttx.Entities;
using Garletor.FileTypeSupport.Framework.BilingualApi;

namespace Garletor.FileTypeSupport.Filters.Ttx.Parser
{
    /// <summary>
    /// Reads a ut node whole; its text is kept as the tag content, so the writer can put the node
    /// back as it was.
    /// </summary>
    public class UtNodeProcessor : AbstractNodeProcessor
    {
        public static bool CanProcess(XmlReader reader)
        {
            return reader.NodeType == XmlNodeType.Element && reader.Name.Equals("ut");
        }

        public UtTag UtTag { get; private set; }

        /// <summary>
        /// Leaves the reader on the node after the ut node, and gives the tag as a placeholder.
        /// </summary>
        public override IAbstractMarkupData GetNodeData(XmlReader reader)
        {
            var isExternal = reader.GetAttribute("Style") == "external";
            UtTag = new UtTag(reader.ReadOuterXml(), isExternal);
            IsNextNodeRead = true;

            var properties = PropertiesFactory.CreatePlaceholderTagProperties(UtTag.TagText);
            properties.DisplayText = GetDisplayText();
            return DocumentItemFactory.CreatePlaceholderTag(properties);
        }

        /// <summary>
        /// The tag's DisplayText attribute, else the markup it stands for.
        /// </summary>
        public string GetDisplayText()
        {
            if (!string.IsNullOrEmpty(UtTag.DisplayText))
            {
                return HttpUtility.HtmlDecode(UtTag.DisplayText);
            }
            return HttpUtility.HtmlDecode(UtTag.TagText.GetXmlNodeContent());
        }
    }
}
