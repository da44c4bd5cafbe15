/*
 * Index-based helpers over a container list. They read a placeholder at a position, copy a range
 * of elements and detach a placeholder pair together with the elements between them.
 */
using System.Collections.Generic;
using Garletor.FileTypeSupport.Framework.BilingualApi;

namespace Garletor.FileTypeSupport.Filters.Xliff.Infrastructure.MarkupBuilders.BuilderHelpers.Tag
{
    internal class TagContentHelper
    {
        internal IPlaceholderTag GetPlaceholderAt(int position, IList<IAbstractMarkupData> currentContainer)
        {
            // Returns null when the element at this position is not a placeholder. An index out of
            // range throws.
            return currentContainer[position] as IPlaceholderTag;
        }

        internal List<IAbstractMarkupData> BufferElementsBetweenPositions(int startPosition, int endPosition, IList<IAbstractMarkupData> currentContainer)
        {
            var bufferElementsInbetween = new List<IAbstractMarkupData>();
            // The range is half-open: start 3 and end 6 copy positions 3, 4 and 5. A start at or
            // past the end gives an empty list.
            for (var currentPosition = startPosition; currentPosition < endPosition; currentPosition++)
                bufferElementsInbetween.Add(currentContainer[currentPosition]);
            return bufferElementsInbetween;
        }

        /// <summary>
        /// Detaches the start placeholder first, then the buffered elements in list order, and the
        /// end placeholder last.
        /// </summary>
        internal void RemoveFromParent(IPlaceholderTag startTagPlaceholder, IPlaceholderTag endTagPlaceholder, List<IAbstractMarkupData> bufferElementsInBetween)
        {
            startTagPlaceholder.RemoveFromParent();
            bufferElementsInBetween.ForEach(element => element.RemoveFromParent());
            endTagPlaceholder.RemoveFromParent();
        }
    }
}
