/*
 * Gives a paragraph unit a target built from its source: the source paragraph is cloned, each
 * segment in the clone is cleared, and the clone becomes the target. Only top-level elements of
 * the clone are inspected. A top-level segment is cleared directly, and a top-level tag pair has
 * the segments among its AllSubItems cleared.
 */
using System.Linq;
using Garletor.FileTypeSupport.Framework.BilingualApi;

namespace Garletor.FileTypeSupport.Filters.Xliff.Infrastructure.MarkupBuilders.BuilderHelpers.Segment
{
    internal class CloneHelper
    {
        internal void CloneSourceContentToTarget(IParagraphUnit paragraphUnit)
        {
            var clonedParagraph = (IParagraph)paragraphUnit.Source.Clone();
            ClearParagraphSegmentsContent(clonedParagraph);
            // The clone is assigned as the target only after its segments have been cleared.
            paragraphUnit.Target = clonedParagraph;
        }

        private void ClearParagraphSegmentsContent(IParagraph paragraph)
        {
            foreach (var element in paragraph)
            {
                if (element is ISegment)
                {
                    ClearSegment(element);
                }
                if (element is ITagPair)
                {
                    ClearTagPairSegments(element);
                }
            }
        }

        private void ClearTagPairSegments(IAbstractMarkupData element)
        {
            if (!(element is ITagPair)) return;
            var subSegments = ((ITagPair)element).AllSubItems;
            // ToList collects the segments before any Clear call, so clearing them cannot change
            // the sequence being enumerated.
            var allElements = subSegments.Where(elem => elem is ISegment).ToList();
            foreach (var abstractMarkupData in allElements)
            {
                (abstractMarkupData as ISegment)?.Clear();
            }
        }

        private void ClearSegment(IAbstractMarkupData element)
        {
            (element as ISegment)?.Clear();
        }
    }
}
