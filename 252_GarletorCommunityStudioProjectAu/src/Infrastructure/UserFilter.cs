using System;
using System.Web.Http.Controllers;
using System.Web.Http.Filters;
using Garletor.Versioning;

namespace Garletor.Community.Studio.Project.Automation.Service.Infrastructure
{
	/// <summary>
	/// Points <see cref="UserContext"/> at the studio's data folder of the user the service runs as, when the service
	/// starts (a controller's services, the application among them, are made before any filter runs) and again before
	/// each action; a user without a roaming profile (a service account) has none, and the actions' checks refuse the
	/// request.
	/// </summary>
	public class UserFilter : ActionFilterAttribute
	{
		public UserFilter()
		{
			SetRoamingFolder();
		}

		public override void OnActionExecuting(HttpActionContext actionContext)
		{
			SetRoamingFolder();
			base.OnActionExecuting(actionContext);
		}

		private static void SetRoamingFolder()
		{
			UserContext.RoamingFolder = string.IsNullOrEmpty(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData))
				? null
				: VersionedPaths.UserAppDataPath;
		}
	}
}
