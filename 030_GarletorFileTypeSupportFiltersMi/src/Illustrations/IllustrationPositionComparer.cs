using System.Collections.Generic;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Illustrations
{
    /// <summary>
    /// Orders illustrations as a reader meets them: top to bottom, then left to right, or right to
    /// left for content read that way; illustrations at the same place are equal.
    /// </summary>
    internal class IllustrationPositionComparer : IComparer<IllustrationPosition>
    {
        private readonly bool _rightToLeft;

        public IllustrationPositionComparer(bool rightToLeft)
        {
            _rightToLeft = rightToLeft;
        }

        public int Compare(IllustrationPosition x, IllustrationPosition y)
        {
            if (ReferenceEquals(x, y))
            {
                return 0;
            }

            if (x == null)
            {
                return -1;
            }

            if (y == null)
            {
                return 1;
            }

            var vertical = x.Vertical.CompareTo(y.Vertical);
            if (vertical != 0)
            {
                return vertical;
            }

            var horizontal = x.Horizontal.CompareTo(y.Horizontal);
            return _rightToLeft ? -horizontal : horizontal;
        }
    }
}
