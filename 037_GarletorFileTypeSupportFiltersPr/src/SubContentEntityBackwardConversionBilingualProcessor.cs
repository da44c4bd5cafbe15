/*
 * Reverses the forward conversion by walking a paragraph unit's target content, or its source when
 * the target is null or empty, with a backward conversion visitor.
 */
using System.Collections.Generic;

using Garletor.FileTypeSupport.Framework.BilingualApi;

namespace Garletor.FileTypeSupport.Filters.Processors
{
    public class SubContentEntityBackwardConversionBilingualProcessor : SubContentEntityForwardConversionBilingualProcessor
    {
        #region Protected Methods

        protected override void ProcessSubSegmentParagraphUnit(IParagraphUnit pu)
        {
            // The content comes from the override below, so this sees the target whenever it holds
            // items.
            IEnumerable<IAbstractMarkupData> r = GetContentToProcess(pu);

            SubContentBackwardConversionDataVisitor s = new SubContentBackwardConversionDataVisitor();
            s.VisitContainerItems(r);
        }

        protected override IEnumerable<IAbstractMarkupData> GetContentToProcess(IParagraphUnit paragraphUnit)
        {
            // An empty target counts like a missing one, so the source is visited instead.
            if (paragraphUnit.Target == null || paragraphUnit.Target.Count == 0)
            {
                return paragraphUnit.Source;
            }
            else
            {
                return paragraphUnit.Target;
            }
        }

        #endregion Protected Methods
    }
}
