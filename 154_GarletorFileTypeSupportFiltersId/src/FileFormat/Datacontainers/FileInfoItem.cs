using System;
using System.Xml.XPath;
using Garletor.FileTypeSupport.Filters.Idml.Common;
using Garletor.FileTypeSupport.Filters.Idml.FileFormat.Common;
using Garletor.FileTypeSupport.Filters.Idml.FrameworkImpl.Common;

namespace Garletor.FileTypeSupport.Filters.Idml.FileFormat.Datacontainers
{
    /// <summary>
    /// A translated property of the file information: its name (dc:title, photoshop:City, ...), its text and its
    /// translation, and the element that holds the text, which is written again around the translation.
    /// </summary>
    public class FileInfoItem : AItem
    {
        public FileInfoItem(StringDeduplicator deduplicator) : base(deduplicator)
        {
        }

        public string Type { get; set; }

        public string Content { get; set; }

        /// <summary>The translation of <see cref="Content"/>; null while there is none.</summary>
        public string TargetText { get; set; }

        /// <summary>
        /// The element that held the text, with the translation (else the text) as its content.
        /// </summary>
        public string TargetContent
        {
            get
            {
                var text = XPathProcessor.EscapeText(TargetText ?? Content ?? string.Empty);
                if (string.IsNullOrEmpty(TagContent))
                {
                    return text;
                }
                var startTag = TagContent.EndsWith("/>", StringComparison.Ordinal) ? TagContent.Substring(0, TagContent.Length - 2) + ">" : TagContent;
                return startTag + text + "</" + ElementName + ">";
            }
        }

        /// <summary>
        /// Keeps the start tag of the element that holds the text.
        /// </summary>
        public override void SetAttribute(XPathNavigator curNav)
        {
            base.SetAttribute(curNav);
            TagContent = XPathProcessor.GetCurrentTagText(curNav);
        }

        public override string GetTextContent()
        {
            return Content;
        }

        public override void Accept(IVisitor visitor)
        {
            visitor.VisitFileInfoItem(this);
        }
    }
}
