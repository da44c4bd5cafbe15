using System.IO;
using System.Linq;
using Garletor.Community.Studio.Project.Automation.Service.Infrastructure;
using Garletor.Community.Studio.Project.Automation.Service.Infrastructure.Exceptions;
using Garletor.ProjectApi;

namespace Garletor.Community.Studio.Project.Automation.Service.Helpers
{
	/// <summary>
	/// The checks each action makes before its work; a failed check throws, and the service's exception handler
	/// answers with its error code.
	/// </summary>
	public static class Ensure
	{
		/// <summary>
		/// The service works for a user with a studio data folder.
		/// </summary>
		public static void IsValidRoamingFolder()
		{
			if (string.IsNullOrEmpty(UserContext.RoamingFolder) || !Directory.Exists(UserContext.RoamingFolder))
			{
				throw new ServiceUserException();
			}
		}

		/// <summary>
		/// The studio's project API is at least the version the service was built against.
		/// </summary>
		public static void IsValidStudioVersion()
		{
			var installed = typeof(IProject).Assembly.GetName();
			var required = typeof(Ensure).Assembly.GetReferencedAssemblies().FirstOrDefault(reference => reference.Name == installed.Name);
			if (required != null && installed.Version < required.Version)
			{
				throw new StudioVersionException(installed.Version, required.Version);
			}
		}
	}
}
