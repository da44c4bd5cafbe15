/*
 * Joins URL fragments with slashes and builds key-value parameter strings for API calls.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;

namespace Garletor.LanguageCloud.TerminologyProvider.Util
{
    public static class UrlBuilder
    {
        public static string UriConcat(params string[] fragments)
        {
            if (fragments == null || !fragments.Any())
            {
                return string.Empty;
            }

            var result = fragments[0];

            for (int i = 1; i < fragments.Length; i++)
            {
                result += "/" + fragments[i];
            }

            return result.Replace("///", "/").Replace("//", "/").Replace(":/", "://");
        }

        /// <summary>
        /// Build the parameters for the API call.
        /// </summary>
        public static string BuildParameters(Dictionary<string, string> parameters, string separator)
        {
            if (parameters == null || !parameters.Any())
            {
                return string.Empty;
            }

            var stringBuilder = new StringBuilder();
            const string formatString = "{2}{0}={1}";
            var isFirst = true;
            
            foreach (var parameter in parameters)
            {
                // The separator is prefixed to every pair but the first, so {a:1, b:2} with "&"
                // gives "a=1&b=2". Keys and values are inserted as given, in dictionary order.
                stringBuilder.Append(string.Format(formatString, parameter.Key, parameter.Value, isFirst ? string.Empty : separator));
                isFirst = false;
 
            }
            
            return stringBuilder.ToString();
        }
    }
}
