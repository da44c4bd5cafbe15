/*
 * Lists the cascade entry kinds: the main entry or a project entry.
 */
namespace Garletor.ProjectApi
{
	public enum ProjectCascadeEntryType
	{
		Main,
		Project
	}
}
