// Stand-in for System.Web.Http.Cors.EnableCorsAttribute (cross-origin requests for ASP.NET Web API): the origins,
// headers and methods a controller accepts from other sites, each a comma-separated list or "*".
using System.Collections.Generic;
using System.Linq;

namespace System.Web.Http.Cors
{
	[AttributeUsage(AttributeTargets.Class | AttributeTargets.Method, AllowMultiple = false)]
	public sealed class EnableCorsAttribute : Attribute
	{
		public EnableCorsAttribute(string origins, string headers, string methods)
		{
			Origins = Split(origins);
			Headers = Split(headers);
			Methods = Split(methods);
		}

		public IList<string> Origins { get; }

		public IList<string> Headers { get; }

		public IList<string> Methods { get; }

		public bool SupportsCredentials { get; set; }

		public long PreflightMaxAge { get; set; } = -1;

		internal bool AllowsOrigin(string origin) => Origins.Contains("*") || Origins.Contains(origin, StringComparer.OrdinalIgnoreCase);

		private static IList<string> Split(string list)
		{
			return (list ?? string.Empty).Split(',').Select(v => v.Trim()).Where(v => v.Length > 0).ToList();
		}
	}
}
