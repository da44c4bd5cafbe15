/*
 * Builds a URL query string from a string dictionary. A null or empty dictionary yields an empty
 * string.
 */
using System.Collections.Generic;
using System.Linq;

namespace Garletor.AppStoreIntegration.Helpers
{
    public static class DictionaryExtension
    {
        public static string ToQueryString(this Dictionary<string, string> dictionary)
        {
            if (dictionary is null || dictionary.Count == 0)
            {
                return string.Empty;

            }

            // E.g. {a:1, b:2} aggregates to "?a=1&b=2&", and Trim then drops the trailing
            // ampersand.
            return dictionary.Aggregate("?", (current, next) => current + next.Key + "=" + next.Value + "&").Trim(new char[] { '&' });

        }
    }
}
