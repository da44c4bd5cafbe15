/*
 * Finds a placeholder tag at the start or end of a paragraph unit's target segments and passes it
 * to the markup data events publisher. Both public methods share one dispatch path and differ only
 * in the selector, which takes the first or the last item of each target segment. Segment pairs
 * are scanned in order, and the first pair whose selected item is a placeholder tag wins. Nothing
 * is published when the unit is null or no pair qualifies.
 */
using System.Linq;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure.Messages;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Infrastructure.Messages;
using Garletor.FileTypeSupport.Framework.BilingualApi;

using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Services;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Services
{
    internal class HiddenPlaceholderProcessorService
    {
        #region Private members

        private readonly MarkupDataEventsPublisherService _markupDataEventsPublisher;

        #endregion

        #region Constructors

        public HiddenPlaceholderProcessorService(MarkupDataEventsPublisherService markupDataEventsPublisher)
        {
            _markupDataEventsPublisher = markupDataEventsPublisher;
        }

        #endregion

        #region Public methods

        public virtual void PublishSegmentStart(IParagraphUnit paragraphUnit)
        {
            DispatchHiddenPlaceholder(paragraphUnit, x => x.Target.FirstOrDefault());
        }

        public virtual void PublishSegmentEnd(IParagraphUnit paragraphUnit)
        {
            DispatchHiddenPlaceholder(paragraphUnit, x => x.Target.LastOrDefault());
        }

        private void DispatchHiddenPlaceholder(IParagraphUnit paragraphUnit,
            System.Func<ISegmentPair,IAbstractMarkupData> condition)
        {
            if (paragraphUnit == null)
            {
                return;
            }

            IPlaceholderTag placeholderTag = GetPlaceholderTag(paragraphUnit, condition);
            var message = new PlaceholderFound(placeholderTag);
            if (message.Tag != null)
            {
                _markupDataEventsPublisher.VisitPlaceholderTag(placeholderTag);
            }
        }

        private IPlaceholderTag GetPlaceholderTag(IParagraphUnit paragraphUnit, 
            System.Func<ISegmentPair, IAbstractMarkupData> condition)
        {
            foreach (ISegmentPair segmentPair in paragraphUnit.SegmentPairs)
            {
                // Pairs without a target are skipped. For example, if target A starts with text
                // and target B starts with a placeholder, publishing the segment start yields B's
                // placeholder.
                if (segmentPair.Target != null)
                {
                    var segment = condition(segmentPair);

                    if (segment != null && segment is IPlaceholderTag)
                    {
                        return segment as IPlaceholderTag;
                    }
                }
            }
            return null;
        }

        #endregion
    }
}
