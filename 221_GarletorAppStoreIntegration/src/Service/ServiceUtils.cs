/*
 * Builds app store API endpoint URLs from the service base URL in AppStoreConfiguration. Also adds
 * the common JSON request headers and wraps description text in an HTML page template.
 */
using Garletor.AppStoreIntegration.Service.Interface;
using System.Net.Http;
using System.Net.Http.Headers;

namespace Garletor.AppStoreIntegration.Service
{
    public class ServiceUtils : IServiceUtils
    {
        /// <summary>
        /// A composite-format template in which {0} receives the description. Any literal brace
        /// added to it would need doubling.
        /// </summary>
        private const string HTMLStart = @"<html> 
 <meta http-equiv='Content-Type' content='text/html;charset=UTF-8'>
 <body style=""font-family:Calibri!important;"">
{0}
</body></html>";

        /// <summary>
        /// Both base URLs are read from the configuration on every access.
        /// </summary>
        public string AppStoreBaseUrl => AppStoreConfiguration.GetConfig().GarletorAppStoreUrl;
        public string AppStoreAPIBaseUrl => AppStoreConfiguration.GetConfig().GarletorAppStoreServiceUrl;

        public string AddEncriptionMeta(string description)
        {
            // A null or empty description gives an empty string, not an empty page.
            if (!string.IsNullOrEmpty(description))
            {
                return string.Format(HTMLStart, description);
            }
            return string.Empty;
        }

        public void AddRequestParameters(HttpRequestMessage httpRequestMessage, string accessToken = null)
        {
            if (httpRequestMessage == null)
            {
                return;
            }

            httpRequestMessage.Headers.Accept.Add(new MediaTypeWithQualityHeaderValue("application/json"));
            httpRequestMessage.Headers.Connection.Add("Keep-Alive");
            httpRequestMessage.Headers.Add("Cache-Control", "no-cache");

            // The bearer header is added only for a non-empty token.
            if (!string.IsNullOrEmpty(accessToken))
            {
                httpRequestMessage.Headers.Add("Authorization", "Bearer " + accessToken);
            }
        }

        public string GetAllPluginsUrl()
        {
            return $"{AppStoreAPIBaseUrl}/plugins";
        }

        public string GetCategoriesUrl()
        {
            return $"{AppStoreAPIBaseUrl}/categories";
        }

        public string GetIncrementalUrl()
        {
            // The doubled braces produce a literal {0}, which the caller fills with string.Format.
            return $"{AppStoreAPIBaseUrl}/Increment?pluginName={{0}}";
        }
    }
}
