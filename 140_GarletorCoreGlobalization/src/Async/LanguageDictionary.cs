/*
 * Language-code keyed collections that use OrdinalIgnoreCase, so "en-US" and "en-us" are one key.
 * Both the empty constructors and the ones that copy a sequence use that comparer.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;

namespace Garletor.Core.Globalization.Async
{
    internal class LanguageCodeDictionary<T> : ConcurrentDictionary<string, T>
    {
        public LanguageCodeDictionary()
            : base(StringComparer.OrdinalIgnoreCase)
        {
        }

        public LanguageCodeDictionary(IEnumerable<KeyValuePair<string, T>> e)
            : base(e, StringComparer.OrdinalIgnoreCase)
        {
        }
    }

    internal class LanguageCodeHashSet : HashSet<string>
    {
        public LanguageCodeHashSet()
            : base(StringComparer.OrdinalIgnoreCase)
        {
        }

        /// <summary>
        /// Case variants in values collapse into a single entry.
        /// </summary>
        public LanguageCodeHashSet(IEnumerable<string> values)
            : base(values, StringComparer.OrdinalIgnoreCase)
        {
        }
    }
}
