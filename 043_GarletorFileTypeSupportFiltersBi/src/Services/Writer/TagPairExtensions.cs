/*
 * Helps with tag pairs marked as auto-cloned, that is, pairs whose "GARLETOR:AutoCloned" metadata
 * equals "True" and that share one tag id within a paragraph. The first and last checks compare a
 * pair with the first or last pair of the same id, in the paragraph's AllSubItems order. A pair
 * that is not auto-cloned counts as both first and last of its clones.
 */
namespace Garletor.FileTypeSupport.Filters.Bilingual.FrameMaker.Services.Writer
{
    using System.Linq;
    using Garletor.FileTypeSupport.Framework.BilingualApi;

    internal static class TagPairExtensions
    {
        public static bool IsFirstOfItsClones(this ITagPair tagPair)
        {
            if (!tagPair.IsAutoCloned())
            {
                return true;
            }

            var clonedTagPairs = tagPair.FindTagPairsWithTheSameId();
            var firstClonedTagPair = clonedTagPairs.First();

            return ReferenceEquals(tagPair, firstClonedTagPair);
        }

        public static bool IsLastOfItsClones(this ITagPair tagPair)
        {
            if (!tagPair.IsAutoCloned())
            {
                return true;
            }

            var clonedTagPairs = tagPair.FindTagPairsWithTheSameId();
            var lastClonedTagPair = clonedTagPairs.Last();

            return ReferenceEquals(tagPair, lastClonedTagPair);
        }

        public static bool IsCloneOrEqual(this ITagPair tagPair, ITagPair other)
        {
            // A null on either side gives false, even when both are null.
            if (tagPair == null || other == null)
            {
                return false;
            }

            if (ReferenceEquals(tagPair, other))
            {
                return true;
            }

            // Two distinct pairs are equal only when both are auto-cloned and share a tag id. A
            // single clone never matches a pair that is not a clone.
            if (tagPair.IsAutoCloned() && other.IsAutoCloned() 
                && tagPair.TagProperties.TagId == other.TagProperties.TagId)
            {
                return true;
            }

            return false;
        }

        private static bool IsAutoCloned(this ITagPair tagPair)
        {
            var autoCloned = tagPair.TagProperties.GetMetaData("GARLETOR:AutoCloned");

            // true.ToString() is "True", and the comparison is case-sensitive.
            return autoCloned == true.ToString();
        }

        private static System.Collections.Generic.IEnumerable<ITagPair> FindTagPairsWithTheSameId(this ITagPair tagPair)
        {
            // The search runs over the whole parent paragraph, so it needs a ParentParagraph, and
            // its order decides which clone is first or last.
            return tagPair.ParentParagraph.AllSubItems
                .OfType<ITagPair>()
                .Where(t => t.TagProperties.TagId == tagPair.TagProperties.TagId);
        }
    }
}
