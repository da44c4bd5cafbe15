/*
 * Holds the index title read from the options node's Title attribute, hands it out as the text to
 * translate, and tags it with the index title context code.
 */
using System.Xml.XPath;
using Garletor.FileTypeSupport.Filters.Idml.Common;
using Garletor.FileTypeSupport.Filters.Idml.FrameworkImpl.Common;

namespace Garletor.FileTypeSupport.Filters.Idml.FileFormat.Datacontainers
{
    /// <summary>
    /// The index options of the preferences: the title an index is generated with, which is translated.
    /// </summary>
    public class IndexOption : AItem
    {
        public IndexOption(StringDeduplicator deduplicator) : base(deduplicator)
        {
        }

        public string IndexTitle { get; set; }

        public override string GetContextInfo()
        {
            return CustomContextCodes.IndexTitle;
        }

        public override string GetTextContent()
        {
            return IndexTitle;
        }

        public override void SetAttribute(XPathNavigator curNav)
        {
            // The base SetAttribute is not called here, so only Title is read; where the node has
            // no Title, XPathNavigator.GetAttribute yields an empty string rather than null.
            IndexTitle = curNav.GetAttribute("Title", string.Empty);
        }

        public override void Accept(IVisitor visitor)
        {
            visitor.VisitIndexOption(this);
        }
    }
}
