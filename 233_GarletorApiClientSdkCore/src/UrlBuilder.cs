/*
 * Fills {name} placeholders in a URL template or appends query parameters, taking the dictionary
 * entries in enumeration order. Null values are skipped, and empty appended values add nothing.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Runtime.Serialization;

namespace Garletor.ApiClientSdk.Core
{
    public static class UrlBuilder
    {
        public static string BuildWithParameters(string url, Dictionary<string, object> urlParamMapping)
        {
            var processedUrl = url;

            foreach (string resourcePathKey in urlParamMapping.Keys)
            {
                var parameterValue = urlParamMapping[resourcePathKey];

                if (parameterValue == null)
                {
                    continue;
                }

                var replacementParameterKey = "{" + resourcePathKey + "}";

                // A string collection always becomes a repeated query parameter and never fills a
                // placeholder. For example, ids = ["a b", "c"] is appended as ?ids=a%20b&ids=c. A
                // single string does not match here, because string is IEnumerable<char>.
                if (parameterValue is IEnumerable<string>)
                {
                    // Handle array data.
                    var joinedValue = string.Join("&" + Uri.EscapeDataString(resourcePathKey) + "=", ((IEnumerable<string>)parameterValue).Select(Uri.EscapeDataString));
                    processedUrl = AppendParamToUrl(processedUrl, resourcePathKey, joinedValue, false);
                    continue;
                }

                if (parameterValue is Enum)
                {
                    // Handle EnumMember annotations.

                    var type = parameterValue.GetType();
                    // If the member has an EnumMember value, that value is used instead of the
                    // member name, so Active marked [EnumMember(Value = "active")] yields
                    // "active".
                    var memInfo = type.GetMember(parameterValue.ToString())
                        .FirstOrDefault(m => m.DeclaringType == type);
                    string value = null;
                    var enumMemberAttribute = memInfo.GetCustomAttributes(typeof(EnumMemberAttribute), false);

                    if (enumMemberAttribute.Any())
                    {
                        value = ((EnumMemberAttribute)enumMemberAttribute[0]).Value;
                    }
                    else
                    {
                        value = parameterValue.ToString();
                    }

                    // Placeholder values here and below are inserted without escaping; only
                    // appended query values are escaped.
                    processedUrl = processedUrl.Contains(replacementParameterKey)
                    ? processedUrl.Replace(replacementParameterKey, value)
                    : AppendParamToUrl(processedUrl, resourcePathKey, value, true);
                    continue;
                }

                // Fallthrough to default.

                var escape = true;
                // Quick hack to allow escape: "false" keys for multi-value query parameters.
                if (parameterValue is string str && str.Contains("&"))
                {
                    str = resourcePathKey + "=" + str;
                    // Prefixing the key lets a value such as "x&tag=y" for key tag split into
                    // tag=x and tag=y. Because every piece starts with tag=, the value is appended
                    // unescaped as tag=x&tag=y. Any other '&' leaves escaping on.
                    if (str.Split('&').All(v => v.StartsWith(resourcePathKey + "=")))
                        escape = false;
                }

                processedUrl = processedUrl.Contains(replacementParameterKey)
                ? processedUrl.Replace(replacementParameterKey, parameterValue.ToString())
                : AppendParamToUrl(processedUrl, resourcePathKey, parameterValue.ToString(), escape);
            }

            return processedUrl;
        }

        private static string AppendParamToUrl(string url, string paramName, string paramValue, bool escapeValue = true)
        {
            if (string.IsNullOrEmpty(paramValue))
            {
                return url;
            }

            // Uses '?' for the first parameter and '&' once the URL already contains a query
            // string.
            return url + (url.Contains("?") ? '&' : '?') + Uri.EscapeDataString(paramName) + '=' + (escapeValue ? Uri.EscapeDataString(paramValue) : paramValue);
        }
    }
}
