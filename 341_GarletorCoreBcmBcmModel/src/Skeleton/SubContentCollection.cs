/*
 * Holds the localizable parts of a tag's content in order, with a deep copy and the
 * order-sensitive comparison the tag definitions use for equivalence.
 */
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;

namespace Garletor.Core.Bcm.BcmModel.Skeleton
{
    /// <summary>
    /// The localizable parts of a tag's content, in order.
    /// </summary>
    public class SubContentCollection : Collection<SubContent>
    {
        public SubContentCollection()
        {
        }

        public SubContentCollection(IEnumerable<SubContent> items) : base(items.ToList())
        {
        }

        /// <summary>
        /// Each item is cloned, so the new collection shares no SubContent objects with this one.
        /// </summary>
        public SubContentCollection Clone() => new SubContentCollection(this.Select(item => item.Clone()));

        internal static bool AreEqual(SubContentCollection left, SubContentCollection right)
        {
            // Null counts as empty, so a definition without a collection matches one with an empty
            // collection.
            var leftItems = left ?? new SubContentCollection();
            var rightItems = right ?? new SubContentCollection();
            // Items are compared pairwise by position on offset, length and paragraph unit id; the
            // same items in another order are unequal.
            return leftItems.Count == rightItems.Count && leftItems.Zip(rightItems, (a, b) =>
                a.SourceTagContentOffset == b.SourceTagContentOffset && a.Length == b.Length && a.ParagraphUnitId == b.ParagraphUnitId).All(equal => equal);
        }
    }
}
