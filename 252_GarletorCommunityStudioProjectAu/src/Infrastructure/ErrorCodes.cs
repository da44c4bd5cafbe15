/*
 * Integer constants that name distinct error conditions, numbered 0 through 5, with GENERIC as 0.
 */
namespace Garletor.Community.Studio.Project.Automation.Service.Infrastructure
{
    public static class ErrorCodes
    {
		public const int GENERIC = 0;
		public const int UPDATE_STUDIO = 1;
		public const int SERVICE_USER = 2;
		public const int OLD_STUDIO_CLEANUP = 3;
		public const int INVALID_OPERATION = 4;
		public const int ZERO_LINE_COUNT = 5;
	}
}
