/*
 * Keeps the same rows of near-equal Y as the ascending-X comparer but orders each row by
 * descending X.
 */
#region Using Directive(s)

using System.Collections.Generic;

#endregion

namespace Garletor.FileTypeSupport.Filters.Idml.FileFormat.Datacontainers
{
    public class APageItemRtlAxisComparer : IComparer<APageItemContainer>
    {
        private readonly Comparison _comparison;

        public APageItemRtlAxisComparer(Comparison comparison) => _comparison = comparison;

        /// <summary>
        /// b - a flips the sign, so the container with the larger X sorts first.
        /// </summary>
        public int Compare(APageItemContainer x, APageItemContainer y) =>
            _comparison.Compare(x, y, (a, b) => b - a);
    }

}
