// Stand-in for Swashbuckle.Application.HttpConfigurationExtensions (Swashbuckle): turns on the Swagger documents of a
// Web API. The stand-in keeps the settings and serves no documents: the API itself works as before.
using System;
using System.Web.Http;

namespace Swashbuckle.Application
{
	public static class HttpConfigurationExtensions
	{
		public static SwaggerEnabledConfiguration EnableSwagger(this HttpConfiguration httpConfig, Action<SwaggerDocsConfig> configure = null)
		{
			var docsConfig = new SwaggerDocsConfig();
			configure?.Invoke(docsConfig);
			return new SwaggerEnabledConfiguration(httpConfig, docsConfig);
		}
	}
}
