/*
 * Keeps an element the reader has no model for as the exact markup it was read with and writes
 * that markup back unchanged, so it passes through a read-write round trip intact. Its start tag
 * content is that same whole string. The two flags recording whether it sat inside a paragraph or
 * character style range are exported as "True" or "False" strings.
 */
using System.IO;
using System.Xml.XPath;
using Garletor.FileTypeSupport.Filters.Idml.FileFormat.Common;
using Garletor.FileTypeSupport.Filters.Idml.FrameworkImpl.Common;
using Garletor.FileTypeSupport.Filters.Idml.Common;
using System.Collections.Generic;

namespace Garletor.FileTypeSupport.Filters.Idml.FileFormat.Datacontainers
{
    public class CUnknownElement : AItem
    {
        public CUnknownElement(StringDeduplicator deduplicator) : base(deduplicator)
        {
        }

        public bool IsInParagraphStyleRange { get; set; }
        public bool IsInCharacterStyleRange { get; set; }

        public override void GetXML(IVisitable resource, StreamWriter writer)
        {
            writer.Write(TagContent);
        }

        public override void Accept(IVisitor visitor)
        {
            visitor.VisitUnknownElement(this);
        }

        public override string GetStartTagContent()
        {
            return TagContent;
        }

        public override string GetDisplayText()
        {
            // Display text is the fixed word "unknown", whatever the stored markup holds.
            return "unknown";
        }

        public override IDictionary<string, string> GetPropertiesAttributes()
        {
            Dictionary<string, string> result = new Dictionary<string, string>();
            result.Add("IsInParagraphStyleRange", IsInParagraphStyleRange.ToString());
            result.Add("IsInCharacterStyleRange", IsInCharacterStyleRange.ToString());
            return result;
        }

        public override void SetAttribute(XPathNavigator curNav)
        {
            // The whole element, children included, is stored as one string, as it was read.
            TagContent = XPathProcessor.GetOuterXml(curNav);
        }
    }
}
