/*
 * Sorts page item containers into rows of near-equal Y through the shared Comparison, ordering
 * each row by ascending X.
 */
#region Using Directive(s)

using System.Collections.Generic;

#endregion

namespace Garletor.FileTypeSupport.Filters.Idml.FileFormat.Datacontainers
{
    public class APageItemLtrAxisComparer : IComparer<APageItemContainer>
    {
        private readonly Comparison _comparison;

        public APageItemLtrAxisComparer(Comparison comparison) => _comparison = comparison;

        /// <summary>
        /// a - b returns a negative value when x has the smaller X, so it sorts first.
        /// </summary>
        public int Compare(APageItemContainer x, APageItemContainer y) =>
            _comparison.Compare(x, y, (a, b) => a - b);
    }

}
