using System.Collections.Generic;
using System.Linq;
using Garletor.FileTypeSupport.Framework.BilingualApi;

namespace Garletor.FileTypeSupport.Framework.Core.Filters.Bilingual
{
    /// <summary>
    /// A bilingual processor that copies the source of each paragraph unit to its target, keeping or replacing the
    /// target content the file already holds as <see cref="ExistingContentHandling"/> says. Structure paragraph units
    /// pass unchanged.
    /// </summary>
    public class SourceToTargetCopier : AbstractBilingualContentProcessor
    {
        public SourceToTargetCopier(ExistingContentHandling existingContentHandling)
        {
            ExistingContentHandling = existingContentHandling;
        }

        public ExistingContentHandling ExistingContentHandling { get; }

        public override void ProcessParagraphUnit(IParagraphUnit paragraphUnit)
        {
            if (!paragraphUnit.IsStructure && paragraphUnit.Source != null && paragraphUnit.Target != null)
            {
                if (paragraphUnit.Target.Count == 0)
                {
                    // No target at all: it takes the source's structure, with a target segment of the same pair for
                    // each source segment.
                    CopyContainer(paragraphUnit.Source, paragraphUnit.Target);
                }
                else
                {
                    foreach (ISegmentPair segmentPair in paragraphUnit.SegmentPairs.ToList())
                    {
                        CopySegment(segmentPair.Source, segmentPair.Target);
                    }
                }
            }

            base.ProcessParagraphUnit(paragraphUnit);
        }

        private void CopySegment(ISegment source, ISegment target)
        {
            if (source == null || target == null)
            {
                return;
            }

            if (target.Count > 0)
            {
                if (ExistingContentHandling == ExistingContentHandling.NativeSourceToNativeTarget)
                {
                    return;
                }

                target.Clear();
            }

            foreach (IAbstractMarkupData item in source)
            {
                target.Add((IAbstractMarkupData)item.Clone());
            }
        }

        /// <summary>
        /// Copies the items of the source container to the target: a segment as a target segment of the same pair
        /// with a copy of the source content, a container holding segments as an empty copy filled the same way,
        /// anything else as a copy.
        /// </summary>
        private void CopyContainer(IEnumerable<IAbstractMarkupData> from, IAbstractMarkupDataContainer to)
        {
            foreach (IAbstractMarkupData item in from)
            {
                if (item is ISegment sourceSegment)
                {
                    ISegment targetSegment = ItemFactory.CreateSegment(sourceSegment.Properties);
                    CopySegment(sourceSegment, targetSegment);
                    to.Add(targetSegment);
                    continue;
                }

                var copy = (IAbstractMarkupData)item.Clone();
                if (item is IAbstractMarkupDataContainer sourceContainer && copy is IAbstractMarkupDataContainer copyContainer
                    && sourceContainer.AllSubItems.OfType<ISegment>().Any())
                {
                    copyContainer.Clear();
                    CopyContainer(sourceContainer, copyContainer);
                }

                to.Add(copy);
            }
        }
    }
}
