using System;
using System.Collections.Generic;
using System.Linq;

namespace Garletor.FileTypeSupport.Filters.Xliff.Extensions
{
    internal static class MetadataExtensions
    {
        /// <summary>
        /// The entries that stand for attributes of the element a tag came from: those whose key
        /// starts with "attribute:".
        /// </summary>
        public static IEnumerable<KeyValuePair<string, string>> GetAttributes(this IEnumerable<KeyValuePair<string, string>> metadata)
        {
            return metadata.Where(entry => entry.Key.StartsWith("attribute:", StringComparison.Ordinal));
        }
    }
}
