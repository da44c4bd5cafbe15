/*
 * Tells whether a project origin filter was added or removed.
 */
namespace Garletor.ProjectApi
{
	public enum ProjectOriginFilterStatus
	{
		ProjectOriginFilterAdded,
		ProjectOriginFilterRemoved
	}
}
