/*
 * Returns one shared instance for each distinct string value, so equal strings passed in later
 * reuse the first instance that was stored. Unseen values, including null, are added to the set
 * and returned as given.
 */
using System;
using System.Collections.Generic;

namespace Garletor.FileTypeSupport.Filters.Idml.Common
{
    public sealed class StringDeduplicator
    {
        private readonly HashSet<string> _uniqueStrings;

        public StringDeduplicator()
        {
            _uniqueStrings = new HashSet<string>();
        }

        public string Deduplicate(string value)
        {
            if (TryGetValue(value, out string uniqueValue))
                return uniqueValue;

            _uniqueStrings.Add(value);
            return value;
        }

        /// <summary>
        /// Walks every stored string in turn with ordinal comparison instead of using the set's own
        /// lookup, so the cost grows with the number of strings held. A null key never matches.
        /// </summary>
        private bool TryGetValue(string key, out string value)
        {
            if (key != null)
            {
                foreach (string uniqueString in _uniqueStrings)
                {
                    if (key.Equals(uniqueString, StringComparison.Ordinal))
                    {
                        value = uniqueString;
                        return true;
                    }
                }
            }

            value = null;
            return false;
        }
    }
}
