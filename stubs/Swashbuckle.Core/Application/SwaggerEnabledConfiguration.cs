// Stand-in for Swashbuckle.Application.SwaggerEnabledConfiguration (Swashbuckle): turns on the Swagger UI. The
// stand-in keeps the settings and serves no pages.
using System;
using System.Web.Http;

namespace Swashbuckle.Application
{
	public class SwaggerEnabledConfiguration
	{
		private readonly HttpConfiguration _httpConfig;

		public SwaggerEnabledConfiguration(HttpConfiguration httpConfig, SwaggerDocsConfig docsConfig)
		{
			_httpConfig = httpConfig;
			DocsConfig = docsConfig;
		}

		public SwaggerDocsConfig DocsConfig { get; }

		public SwaggerUiConfig UiConfig { get; private set; }

		public void EnableSwaggerUi(Action<SwaggerUiConfig> configure = null)
		{
			UiConfig = new SwaggerUiConfig();
			configure?.Invoke(UiConfig);
		}
	}
}
