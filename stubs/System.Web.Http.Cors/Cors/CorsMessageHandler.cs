// Part of the stand-in for cross-origin requests for ASP.NET Web API: answers preflight requests and marks the
// responses to cross-origin requests for controllers that allow them.
using System.Net;
using System.Net.Http;
using System.Threading;
using System.Threading.Tasks;
using System.Web.Http.Controllers;

namespace System.Web.Http.Cors
{
	/// <summary>
	/// Takes the policy only from an EnableCorsAttribute on the routed controller. The ASP.NET Web
	/// API handler also reads the attribute on action methods, through its policy provider factory,
	/// so an attribute placed on an action is ignored here.
	/// </summary>
	internal sealed class CorsMessageHandler : DelegatingHandler
	{
		private const string OriginHeader = "Origin";
		private const string RequestMethodHeader = "Access-Control-Request-Method";
		private const string RequestHeadersHeader = "Access-Control-Request-Headers";

		private readonly HttpConfiguration _configuration;

		public CorsMessageHandler(HttpConfiguration configuration)
		{
			_configuration = configuration;
		}

		protected override async Task<HttpResponseMessage> SendAsync(HttpRequestMessage request, CancellationToken cancellationToken)
		{
			if (!request.Headers.TryGetValues(OriginHeader, out var origins))
			{
				return await base.SendAsync(request, cancellationToken).ConfigureAwait(false);
			}
			string origin = string.Join(",", origins);
			var policy = FindPolicy(request);
			bool allowed = policy != null && policy.AllowsOrigin(origin);
			if (request.Method == HttpMethod.Options && request.Headers.Contains(RequestMethodHeader))
			{
				var preflight = request.CreateResponse(allowed ? HttpStatusCode.OK : HttpStatusCode.BadRequest);
				if (allowed)
				{
					AddAllowOrigin(preflight, policy, origin);
					preflight.Headers.Add("Access-Control-Allow-Methods", policy.Methods.Contains("*")
						? string.Join(",", request.Headers.GetValues(RequestMethodHeader)) : string.Join(",", policy.Methods));
					if (request.Headers.TryGetValues(RequestHeadersHeader, out var requested))
					{
						preflight.Headers.Add("Access-Control-Allow-Headers", policy.Headers.Contains("*")
							? string.Join(",", requested) : string.Join(",", policy.Headers));
					}
					if (policy.PreflightMaxAge >= 0)
					{
						preflight.Headers.Add("Access-Control-Max-Age", policy.PreflightMaxAge.ToString());
					}
				}
				return preflight;
			}
			var response = await base.SendAsync(request, cancellationToken).ConfigureAwait(false);
			if (allowed)
			{
				AddAllowOrigin(response, policy, origin);
			}
			return response;
		}

		private static void AddAllowOrigin(HttpResponseMessage response, EnableCorsAttribute policy, string origin)
		{
			response.Headers.Add("Access-Control-Allow-Origin", policy.Origins.Contains("*") && !policy.SupportsCredentials ? "*" : origin);
			if (policy.SupportsCredentials)
			{
				response.Headers.Add("Access-Control-Allow-Credentials", "true");
			}
		}

		/// <summary>
		/// The attribute on the controller the request is routed to; null when no controller takes it or none is marked.
		/// </summary>
		private EnableCorsAttribute FindPolicy(HttpRequestMessage request)
		{
			var routeData = _configuration.Routes.GetRouteData(request);
			if (routeData == null)
			{
				return null;
			}
			request.SetRouteData(routeData);
			try
			{
				HttpControllerDescriptor controller = _configuration.Services.GetHttpControllerSelector().SelectController(request);
				return controller?.GetCustomAttributes<EnableCorsAttribute>().Count > 0
					? controller.GetCustomAttributes<EnableCorsAttribute>()[0] : null;
			}
			catch (HttpResponseException)
			{
				return null;
			}
		}
	}
}
