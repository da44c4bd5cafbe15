using System;

namespace Garletor.Community.Studio.Project.Automation.Service.Infrastructure.Exceptions
{
	/// <summary>
	/// The service runs for a user who has no studio data folder (such as a service account), so it finds no projects
	/// or settings.
	/// </summary>
	public class ServiceUserException : Exception
	{
		public ServiceUserException() : base("The service runs for a user with no studio data folder.")
		{
		}
	}
}
