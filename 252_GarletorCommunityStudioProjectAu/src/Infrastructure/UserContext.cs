namespace Garletor.Community.Studio.Project.Automation.Service.Infrastructure
{
	/// <summary>
	/// The user the service works for: the studio's data folder of that user (its project API settings and user
	/// settings), null when the user has none. <see cref="UserFilter"/> sets it before each request's action.
	/// </summary>
	public static class UserContext
	{
		public static string RoamingFolder { get; set; }
	}
}
