namespace Garletor.ProjectApi
{
	/// <summary>
	/// represents a project automation context
	/// </summary>
	public interface IProjectAutomationContext
	{
		/// <summary>
		/// gets the projects provider
		/// </summary>
		IProjectsProvider GetProjectsProvider();
	}
}
