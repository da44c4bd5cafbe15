using System;
using System.Web.Http.Controllers;
using System.Web.Http.Filters;
using Garletor.Versioning;

namespace Garletor.Community.Studio.Project.Automation.Service.Infrastructure
{
	/// <summary>
	/// Before each action, points <see cref="UserContext"/> at the studio's data folder of the user the service runs
	/// as; a user without a roaming profile (a service account) has none, and the actions' checks refuse the request.
	/// </summary>
	public class UserFilter : ActionFilterAttribute
	{
		public override void OnActionExecuting(HttpActionContext actionContext)
		{
			UserContext.RoamingFolder = string.IsNullOrEmpty(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData))
				? null
				: VersionedPaths.UserAppDataPath;
			base.OnActionExecuting(actionContext);
		}
	}
}
