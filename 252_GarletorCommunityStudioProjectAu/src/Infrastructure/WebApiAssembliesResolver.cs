using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Web.Http;
using System.Web.Http.Dispatcher;

namespace Garletor.Community.Studio.Project.Automation.Service.Infrastructure
{
	/// <summary>
	/// The assemblies Web API looks for controllers in: of those loaded, Web API's own and those built against it. The
	/// studio's other assemblies in the process are left alone, so types of theirs that can't load on this machine
	/// (the WPF ones under Mono) don't stop the service.
	/// </summary>
	public class WebApiAssembliesResolver : DefaultAssembliesResolver
	{
		public override ICollection<Assembly> GetAssemblies()
		{
			var webApi = typeof(ApiController).Assembly;
			return base.GetAssemblies()
				.Where(assembly => assembly == webApi || assembly.GetReferencedAssemblies().Any(reference => reference.Name == webApi.GetName().Name))
				.ToList();
		}
	}
}
