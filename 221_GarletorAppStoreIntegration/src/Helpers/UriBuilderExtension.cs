/*
 * Appends a query string holding the base product name and the executable version to a URI string.
 */
using System;
using System.Collections.Generic;
using System.Text;

using Garletor.Versioning;

namespace Garletor.AppStoreIntegration.Helpers
{
    public static class UriBuilderExtension
    {
        public static string AttachParameters(this string uri, StudioVersion studioVersion)
        {
            var parameters = CreateFilterParameters(studioVersion);

            var stringBuilder = new StringBuilder();
            var prefix = "?";
            // The first pair gets "?" and later pairs get "&", e.g. "items" becomes
            // "items?baseProduct=P&studioVersion=V".
            foreach (var param in parameters)
            {
                stringBuilder.Append(prefix + param.Item1 + "=" + param.Item2);
                prefix = "&";
            }

            return uri + stringBuilder;
        }

        private static IEnumerable<Tuple<string,string>> CreateFilterParameters(StudioVersion studioVersion)
        {
            // The order in this list sets the order of the pairs in the query string.
            var filters = new List<Tuple<string, string>>
            {
                new("baseProduct", studioVersion.BaseProductName),
                new("studioVersion", studioVersion.ExecutableVersion.ToString())
            };

            return filters;
        }
    }
}
