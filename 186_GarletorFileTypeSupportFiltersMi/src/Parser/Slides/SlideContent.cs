/*
 * Collects a slide's illustrations and enumerates them in reading order. Illustrations are grouped
 * by position, and groups are kept sorted by a comparer that takes the right-to-left flag.
 * Illustrations with equal positions stay together in the order they were stored.
 */
namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.PowerPoint.Parser.Slides
{
    using System.Collections;
    using System.Collections.Generic;
    using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Illustrations;
    using Garletor.FileTypeSupport.Filters.MicrosoftOffice.PowerPoint.Parser.Drawings;

    internal class SlideContent : IEnumerable<ISlideElement>
    {
        private readonly SortedDictionary<IllustrationPosition, List<PowerPointIllustration>> _illustrations;

        public SlideContent(bool readContentRightToLeft)
        {
            // The comparer decides both the ordering and which positions count as equal, and so
            // share one list.
            _illustrations = new SortedDictionary<IllustrationPosition, List<PowerPointIllustration>>(new IllustrationPositionComparer(readContentRightToLeft));
        }

        public void StoreIllustration(PowerPointIllustration illustration)
        {
            var position = illustration.Position;
            List<PowerPointIllustration> illustrations;
            // The first illustration at a position creates its list; later ones at an equal
            // position are appended to it.
            if (!_illustrations.TryGetValue(position, out illustrations))
            {
                illustrations = new List<PowerPointIllustration>();
                _illustrations[position] = illustrations;
            }

            illustrations.Add(illustration);
        }

        /// <summary>
        /// Yields each position's list in sorted order, and within a list in insertion order; a
        /// slide with nothing stored yields nothing.
        /// </summary>
        public IEnumerator<ISlideElement> GetEnumerator()
        {
            foreach (var illustrationPair in _illustrations)
            {
                var illustrations = illustrationPair.Value;
                foreach (var illustration in illustrations)
                {
                    yield return illustration;
                }
            }
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }
    }
}
