// Stand-in for System.Web.Http.CorsHttpConfigurationExtensions (cross-origin requests for ASP.NET Web API).
using System.Web.Http.Cors;

namespace System.Web.Http
{
	public static class CorsHttpConfigurationExtensions
	{
		/// <summary>
		/// Answers cross-origin requests to controllers marked with <see cref="EnableCorsAttribute"/>.
		/// </summary>
		public static void EnableCors(this HttpConfiguration httpConfiguration)
		{
			httpConfiguration.MessageHandlers.Add(new CorsMessageHandler(httpConfiguration));
		}
	}
}
