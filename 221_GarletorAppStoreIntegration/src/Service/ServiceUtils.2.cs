/*
 * Supplies app store URLs, which are read from AppStoreConfiguration on every property access. It
 * also has one helper that adds JSON request headers and another that wraps text in an HTML page.
 */
using System.Net.Http;
using System.Net.Http.Headers;
using Garletor.AppStoreIntegration.Model.Configuration;
using Garletor.AppStoreIntegration.Model.ConfigurationPlugin;
using Garletor.AppStoreIntegration.Service.Interface;

namespace Garletor.AppStoreIntegration.Service
{
	public class ServiceUtils : IServiceUtils
	{
		private const string HTMLStart =
			"<html> \n <meta http-equiv='Content-Type' content='text/html;charset=UTF-8'>\n <body style=\"font-family:Calibri!important;\">\n{0}\n</body></html>";

		public string AppStoreBaseUrl => AppStoreConfiguration.GetConfig().GarletorAppStoreUrl;
		public string AppStoreAPIBaseUrl => AppStoreConfiguration.GetConfig().GarletorAppStoreServiceUrl;
		public string AddEncriptionMeta(string description)
		{
			// The description is passed as a format argument, not as the format, so any braces
			// inside it are copied as they are. A null or empty description returns an empty
			// string.
			if (!string.IsNullOrEmpty(description))
			{
				return string.Format(HTMLStart, description);
			}
			return string.Empty;
		}

		public void AddRequestParameters(HttpRequestMessage httpRequestMessage, string accessToken)
		{
			if (httpRequestMessage == null)
			{
				return;
			}

			httpRequestMessage.Headers.Accept.Add(new MediaTypeWithQualityHeaderValue("application/json"));
			httpRequestMessage.Headers.Connection.Add("Keep-Alive");
			httpRequestMessage.Headers.Add("Cache-Control", "no-cache");
			// Each call appends headers, so calling it twice on one request repeats the Accept and
			// Connection values. The bearer header is added only for a non-empty token.
			if (!string.IsNullOrEmpty(accessToken))
			{
				httpRequestMessage.Headers.Add("Authorization", "Bearer " + accessToken);
			}
		}

		public string GetAllPluginsUrl()
		{
			return AppStoreAPIBaseUrl + "/plugins";
		}
		public string GetCategoriesUrl()
		{
			return AppStoreAPIBaseUrl + "/api/categories";
		}

		/// <summary>
		/// Returns a format string; callers fill {0} with the plugin name through string.Format.
		/// </summary>
		public string GetIncrementalUrl() => AppStoreAPIBaseUrl + "/Increment?pluginName={0}";

	}
}
