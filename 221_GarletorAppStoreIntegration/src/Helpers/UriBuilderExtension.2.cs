/*
 * Appends query parameters that describe a studio version to a URI string. The base product name
 * and the executable version are built as name/value pairs and joined onto the URI.
 */
using Garletor.Versioning;
using System;
using System.Collections.Generic;
using System.Text;

namespace Garletor.AppStoreIntegration.Helpers
{
    public static class UriBuilderExtension
    {
        public static string AttachParameters(this string uri, StudioVersion studioVersion)
        {
            var filterParamenters = CreateFilterParameters(studioVersion);
            var allParameters = new StringBuilder();
            var beginParametersMark = "?";
            foreach (var queryParam in filterParamenters)
            {
                // The first pair gets "?" and every later pair "&". A uri "plugins" with product P
                // and version V becomes "plugins?baseProduct=P&studioVersion=V".
                allParameters.Append(beginParametersMark + queryParam.Item1 + "=" + queryParam.Item2);
                beginParametersMark = "&";
            }

            return uri + allParameters?.ToString();
        }

        /// <summary>
        /// The list order fixes the parameter order in the query.
        /// </summary>
        private static IEnumerable<Tuple<string, string>> CreateFilterParameters(StudioVersion studioVersion)
        {
            var queryParams = new List<Tuple<string, string>>
            {
                new Tuple<string,string>("baseProduct",studioVersion.BaseProductName),
                new Tuple<string,string>("studioVersion",studioVersion.ExecutableVersion.ToString())
            };
            return queryParams;
        }
    }
}
