// Stand-in for Owin.WebApiAppBuilderExtensions (ASP.NET Web API's OWIN host): runs a Web API configuration in an OWIN
// application, as the handler of its requests.
using System.Web.Http;

namespace Owin
{
	public static class WebApiAppBuilderExtensions
	{
		public static IAppBuilder UseWebApi(this IAppBuilder builder, HttpConfiguration configuration)
		{
			return builder.Use(new HttpServer(configuration));
		}

		public static IAppBuilder UseWebApi(this IAppBuilder builder, HttpServer httpServer)
		{
			return builder.Use(httpServer);
		}
	}
}
