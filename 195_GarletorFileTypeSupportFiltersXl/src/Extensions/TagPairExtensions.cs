using System;
using Garletor.FileTypeSupport.Filters.Xliff.Common;
using Garletor.FileTypeSupport.Framework.BilingualApi;

namespace Garletor.FileTypeSupport.Filters.Xliff.Extensions
{
    internal static class TagPairExtensions
    {
        /// <summary>
        /// A tag pair the editor cloned on its own carries the auto-cloned key with a true value on
        /// its start tag.
        /// </summary>
        public static bool IsAutoCloned(this ITagPair tagPair)
        {
            var value = tagPair.StartTagProperties?.GetMetaData(Constants.AUTO_CLONED_META_KEY);
            return value != null && bool.TryParse(value, out var autoCloned) && autoCloned;
        }
    }
}
