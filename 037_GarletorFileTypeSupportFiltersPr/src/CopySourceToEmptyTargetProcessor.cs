using System.Linq;
using Garletor.FileTypeSupport.Framework.BilingualApi;

namespace Garletor.FileTypeSupport.Filters.Processors
{
    /// <summary>
    /// Fills what has no translation with the source before the native file is written: an empty target paragraph gets
    /// a copy of the whole source paragraph, an empty target segment a copy of its source segment.
    /// </summary>
    public class CopySourceToEmptyTargetProcessor : AbstractBilingualContentProcessor
    {
        public override void ProcessParagraphUnit(IParagraphUnit paragraphUnit)
        {
            if (!paragraphUnit.IsStructure && paragraphUnit.Source != null && paragraphUnit.Target != null)
            {
                if (paragraphUnit.Target.Count == 0)
                {
                    CopyItems(paragraphUnit.Source, paragraphUnit.Target);
                }
                else
                {
                    foreach (var segmentPair in paragraphUnit.SegmentPairs.Where(pair => pair.Target != null && pair.Target.Count == 0))
                    {
                        CopyItems(segmentPair.Source, segmentPair.Target);
                    }
                }
            }
            base.ProcessParagraphUnit(paragraphUnit);
        }

        private static void CopyItems(IAbstractMarkupDataContainer source, IAbstractMarkupDataContainer target)
        {
            foreach (var item in source.ToList())
            {
                target.Add((IAbstractMarkupData)item.Clone());
            }
        }
    }
}
