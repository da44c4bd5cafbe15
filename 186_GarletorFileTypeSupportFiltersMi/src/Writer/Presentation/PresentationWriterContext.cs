/*
 * Shared state for writing the presentation part. Routes fill it as section paragraph units and
 * slide ids are seen, and PresentationWriter and SectionWriterRoute read it. It holds the section
 * units, slide-id to relationship-id pairs, comment relationships, first-slide details and the
 * markup writer used during writing.
 */
using System.Collections.Generic;
using System.Linq;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.PowerPoint.Parser.Presentation;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure.Extensions;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure.MarkupWriter;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Relationships;
using Garletor.FileTypeSupport.Framework.BilingualApi;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.PowerPoint.Writer.Presentation
{
    internal class PresentationWriterContext
    {
        private readonly List<IParagraphUnit> _paragraphUnits;

        /// <summary>
        /// Set through PresentationWriter's callback to TargetFileWriter; it stays null until then,
        /// so routes that write through it depend on that callback having run.
        /// </summary>
        public MarkupWriter MarkupWriter { get; set; }

        public string FirstSlideCommentRelationship { get; set; }

        public string FirstSlideRelativePath { get; set; }

        /// <summary>
        /// Keys are sldId id attribute values and values are their relationship ids;
        /// PresentationSlideIdRoute fills it with Add, so duplicate keys throw.
        /// </summary>
        public Dictionary<string, string> SlideIds { get; private set; }

        public List<IParagraphUnit> ParagraphUnits
        {
            get { return _paragraphUnits; }
        }

        /// <summary>
        /// PresentationSlideIdRoute searches the values by Target and takes the matching key as the
        /// first slide's comment relationship.
        /// </summary>
        public Dictionary<string, Relationship> CommentRelationships { get; private set; }

        public string RelativeAuthorsPath { get; set; }

        public bool ShouldAddCommentAuthorsRelationship { get; set; }

        public bool IsModernComentsFeatureEnabled { get; set; }

        public PresentationWriterContext()
        {
            _paragraphUnits = new List<IParagraphUnit>();
            SlideIds = new System.Collections.Generic.Dictionary<string, string>();
            CommentRelationships = new Dictionary<string, Relationship>();
        }

        public void AddParagraphUnit(IParagraphUnit paragraphUnit)
        {
            _paragraphUnits.Add(paragraphUnit);
        }

        /// <summary>
        /// Scans every unit in order and returns the first whose section-id metadata equals
        /// slideSectionId, or null if none matches.
        /// </summary>
        public IParagraphUnit GetParagraphUnit(string slideSectionId)
        {
            return ParagraphUnits.FirstOrDefault(p => p.GetDefaultContextMetadata(PresentationConstants.SectionIdMetaKey) == slideSectionId);
        }
    }
}
