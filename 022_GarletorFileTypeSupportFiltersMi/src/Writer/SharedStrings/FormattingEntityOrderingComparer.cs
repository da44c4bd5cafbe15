/*
 * Sorts formatting entities by local name against a fixed list, so that listed names come out in
 * the list's order and unlisted names come after them. Entities with the same local name compare
 * as equal. When x is unlisted it compares greater, and when only y is unlisted it compares less.
 */
using System.Collections.Generic;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure.MarkupReader;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Excel.Writer.SharedStrings
{
    internal class FormattingEntityOrderingComparer : IComparer<Entity>
    {
        private const int Equal = 0;
        private const int GreaterThan = 1;
        private const int LessThan = -1;

        private static readonly string[] FormattingEntityOrdering = {"b", "i", "strike", "u", "vertAlign", "sz",
        "color", "rFont", "family", "scheme", "charset"};

        public int Compare(Entity x, Entity y)
        {
            if (x.LocalNameIs(y.LocalName))
            {
                return Equal;
            }

            var indexOfX = System.Array.IndexOf(FormattingEntityOrdering, x.LocalName);
            var indexOfY = System.Array.IndexOf(FormattingEntityOrdering, y.LocalName);

            // Array.IndexOf gives -1 for a name missing from the list. This check runs before y's,
            // so an unlisted x always yields GreaterThan.
            if (EntityIsNotInPredefinedOrder(indexOfX))
            {
                return GreaterThan;
            }

            if (EntityIsNotInPredefinedOrder(indexOfY))
            {
                return LessThan;
            }

            // Both names are listed, so their positions decide the order. For example, "b" (0)
            // against "sz" (5) returns -1.
            return indexOfX.CompareTo(indexOfY);
        }

        private static bool EntityIsNotInPredefinedOrder(int index)
        {
            return index < 0;
        }
    }
}
