using System;
using System.Collections.Generic;
using System.Linq;

namespace Garletor.FileTypeSupport.Filters.Xliff.Common
{
    /// <summary>
    /// Compares two attribute sets as sets: the same names with the same values, in any order.
    /// Names compare ignoring case, values exactly.
    /// </summary>
    internal class AttributesComparer
    {
        public bool AreEqual(IEnumerable<KeyValuePair<string, string>> first, IEnumerable<KeyValuePair<string, string>> second)
        {
            var firstAttributes = first.ToList();
            var secondAttributes = second.ToList();
            if (firstAttributes.Count != secondAttributes.Count)
            {
                return false;
            }

            return firstAttributes.All(attribute => secondAttributes.Any(other =>
                string.Equals(attribute.Key, other.Key, StringComparison.OrdinalIgnoreCase) &&
                string.Equals(attribute.Value, other.Value, StringComparison.Ordinal)));
        }
    }
}
