/*
 * Holds one translated footnote option, its attribute name in Type and its text in Content, and
 * maps that attribute to a context code for the translation.
 */
using Garletor.FileTypeSupport.Filters.Idml.Common;
using Garletor.FileTypeSupport.Filters.Idml.FrameworkImpl.Common;

namespace Garletor.FileTypeSupport.Filters.Idml.FileFormat.Datacontainers
{
    /// <summary>
    /// A translated footnote option: its attribute (Prefix, Suffix, SeparatorText) and text.
    /// </summary>
    public class FootnoteOptionItem : AItem
    {
        public FootnoteOptionItem(StringDeduplicator deduplicator) : base(deduplicator)
        {
        }

        public string Type { get; set; }

        public string Content { get; set; }

        public override string GetContextInfo()
        {
            // Only "Prefix" and "Suffix" get their own codes; "SeparatorText", any other value and
            // a null Type all fall to the separator code, so a new attribute needs its own case
            // here.
            switch (Type)
            {
                case "Prefix":
                    return CustomContextCodes.FootnotePrefix;
                case "Suffix":
                    return CustomContextCodes.FootnoteSuffix;
                default:
                    return CustomContextCodes.FootnoteSeparator;
            }
        }

        public override string GetTextContent()
        {
            // Content is the text offered for translation.
            return Content;
        }

        public override void Accept(IVisitor visitor)
        {
            visitor.VisitFootnoteOptionItem(this);
        }
    }
}
