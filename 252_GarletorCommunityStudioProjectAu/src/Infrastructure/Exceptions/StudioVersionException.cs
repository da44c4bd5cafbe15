using System;

namespace Garletor.Community.Studio.Project.Automation.Service.Infrastructure.Exceptions
{
	/// <summary>
	/// The installed studio is older than the one the service was built for.
	/// </summary>
	public class StudioVersionException : Exception
	{
		public StudioVersionException(Version installed, Version required)
			: base($"The studio's version {installed} is older than {required}, which the service needs: update the studio.")
		{
		}
	}
}
