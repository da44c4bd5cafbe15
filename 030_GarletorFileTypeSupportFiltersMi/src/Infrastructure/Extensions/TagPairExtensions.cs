using System.Collections.Generic;
using System.Linq;
using Garletor.FileTypeSupport.Framework.BilingualApi;
using Garletor.FileTypeSupport.Framework.Formatting;
using Garletor.FileTypeSupport.Framework.NativeApi;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure.Extensions
{
    internal static class TagPairExtensions
    {
        public static string GetFontName(this ITagPair tagPair)
        {
            if (tagPair == null) return null;

            var group = tagPair.StartTagProperties.Formatting;
            if (group == null) return null;

            var font = group[FontName.Name];
            return font?.StringValue;
        }

        /// <summary>
        /// True only when the metadata value parses as a boolean and is true; a missing key gives
        /// false.
        /// </summary>
        public static bool IsAutoCloned(this IAbstractTag tag)
        {
            bool value;
            return bool.TryParse(tag.TagProperties.GetMetaData("GARLETOR:AutoCloned"), out value) && value;
        }

        /// <summary>
        /// Searches the whole parent paragraph; the tag pair itself is never included.
        /// </summary>
        public static IEnumerable<ITagPair> FindAutoClones(this ITagPair tagPair)
        {
            // determine whether the tag pair is an auto clone of the currently processing tag pair or another tag pair with the given metadata
            var allTagPairs = tagPair.ParentParagraph.AllSubItems.OfType<ITagPair>();
            return allTagPairs.Where(tp => tp.IsAutoCloneOf(tagPair));
        }
        
        /// <summary>
        /// Returns the last match in paragraph order, falling back to the tag pair itself when it
        /// has no clones.
        /// </summary>
        public static ITagPair FindLastClone(this ITagPair tagPair)
        {
            var tagPairs = tagPair.ParentParagraph.AllSubItems.OfType<ITagPair>().ToList();

            ITagPair clone = null;

            foreach (var tp in tagPairs)
            {
                // determine whether the tag pair is an auto clone of the currently processing tag pair or another tag pair with the given metadata
                if (tp.IsAutoCloneOf(tagPair) || tp.Equals(tagPair))
                {
                    clone = tp;
                }
            }

            return clone;
        }

        public static void SetMetadata(this ITagPair tagPair, params KeyValuePair<string, string>[] metadataPairs)
        {
            foreach (var metadataPair in metadataPairs)
            {
                tagPair.TagProperties.SetMetaData(metadataPair.Key, metadataPair.Value);
            }
        }

        /// <summary>
        /// A clone is a different, auto-cloned tag object sharing the original's tag id.
        /// </summary>
        private static bool IsAutoCloneOf(this IAbstractTag tagPair, IAbstractTag originalTagPair)
        {
            return tagPair != originalTagPair && tagPair.IsAutoCloned() &&
                tagPair.TagProperties.TagId == originalTagPair.TagProperties.TagId;
        }
    }
}
