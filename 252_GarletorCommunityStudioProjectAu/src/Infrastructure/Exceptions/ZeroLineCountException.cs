using System;

namespace Garletor.Community.Studio.Project.Automation.Service.Infrastructure.Exceptions
{
	/// <summary>
	/// The settings' line count is zero, so no number of lines can be worked out.
	/// </summary>
	public class ZeroLineCountException : Exception
	{
		public ZeroLineCountException() : base("The line count must not be zero.")
		{
		}
	}
}
