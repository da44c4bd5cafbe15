using System.Collections.Generic;
using System.IO;
using Garletor.FileTypeSupport.Filters.Idml.Common;
using Garletor.FileTypeSupport.Filters.Idml.FileFormat.Common;
using Garletor.FileTypeSupport.Filters.Idml.FrameworkImpl.Common;
using Garletor.FileTypeSupport.Filters.Idml.FrameworkImpl.Datacontainers;

namespace Garletor.FileTypeSupport.Filters.Idml.FileFormat.Datacontainers
{
    /// <summary>
    /// A ParagraphStyleRange of a story: the character style ranges and other items of one or more paragraphs, which
    /// the story divides at its breaks (<see cref="Paragraphs"/>).
    /// </summary>
    public class CParaStyleRange : AStyleRange
    {
        public CParaStyleRange(StringDeduplicator deduplicator) : base(deduplicator)
        {
        }

        protected override string AppliedStyleAttribute => IdmlConstants.ATTRIB_APPLIEDPARAGRAPHSTYLE;

        /// <summary>The paragraphs of the range, in order (<see cref="CStory.PreProcess"/>).</summary>
        public List<CParagraph> Paragraphs { get; } = new List<CParagraph>();

        public override string GetContextInfo()
        {
            return StyleDisplayName;
        }

        public override void Accept(IVisitor visitor)
        {
            visitor.VisitParagraphStyleRange(this);
        }

        /// <summary>
        /// Writes each paragraph of the range in a range of its own: as translated where it has a translation.
        /// </summary>
        public override void GetXML(IVisitable resource, StreamWriter writer)
        {
            var settings = (GetStory(this)?.Parent as CDocument)?.Settings;
            foreach (var paragraph in Paragraphs)
            {
                paragraph.GetXML(writer, settings);
            }
        }
    }
}
