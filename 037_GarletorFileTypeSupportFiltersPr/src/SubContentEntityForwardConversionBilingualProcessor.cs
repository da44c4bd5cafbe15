/*
 * Decodes entity references in the sub-content paragraph units that tags point to. Each paragraph
 * unit first adds to a per-file set the paragraph unit ids referenced by the tags in its source
 * and target. If the unit's own id is in that set, its content is visited and decoded. Every unit
 * is then passed to the base processor. A sub-content unit is therefore converted only when it
 * comes after a unit whose tag references it.
 */
using System.Collections.Generic;
using System.Linq;
using Garletor.FileTypeSupport.Framework.BilingualApi;
using Garletor.FileTypeSupport.Framework.NativeApi;

namespace Garletor.FileTypeSupport.Filters.Processors
{
    /// <summary>
    /// Converts the entity references in sub-content (the localizable parts of tags, kept in paragraph units of their
    /// own) to the characters they stand for, so the content reads as text.
    /// </summary>
    public class SubContentEntityForwardConversionBilingualProcessor : AbstractBilingualContentProcessor
    {
        private readonly HashSet<ParagraphUnitId> _subSegmentParagraphUnitIds = new HashSet<ParagraphUnitId>();

        public override void ProcessParagraphUnit(IParagraphUnit paragraphUnit)
        {
            foreach (var reference in GetSubSegmentReferences(paragraphUnit))
            {
                _subSegmentParagraphUnitIds.Add(reference.ParagraphUnitId);
            }
            // A unit without properties has no id, so it is never converted.
            var id = paragraphUnit.Properties?.ParagraphUnitId;
            if (id.HasValue && _subSegmentParagraphUnitIds.Contains(id.Value))
            {
                ProcessSubSegmentParagraphUnit(paragraphUnit);
            }
            base.ProcessParagraphUnit(paragraphUnit);
        }

        public override void FileComplete()
        {
            // Ids recorded in one file must not match units of the next file.
            _subSegmentParagraphUnitIds.Clear();
            base.FileComplete();
        }

        protected virtual void ProcessSubSegmentParagraphUnit(IParagraphUnit pu)
        {
            new SubContentForwardConversionDataVisitor().VisitContainerItems(GetContentToProcess(pu));
        }

        /// <summary>
        /// By default only the source is decoded; an override can return other content.
        /// </summary>
        protected virtual IEnumerable<IAbstractMarkupData> GetContentToProcess(IParagraphUnit paragraphUnit)
        {
            return paragraphUnit.Source;
        }

        private static IEnumerable<ISubSegmentReference> GetSubSegmentReferences(IParagraphUnit paragraphUnit)
        {
            var items = paragraphUnit.Source?.AllSubItems ?? Enumerable.Empty<IAbstractMarkupData>();
            if (paragraphUnit.Target != null)
            {
                items = items.Concat(paragraphUnit.Target.AllSubItems);
            }
            return items.OfType<IAbstractTag>().Where(tag => tag.HasSubSegmentReferences).SelectMany(tag => tag.SubSegments);
        }
    }
}
