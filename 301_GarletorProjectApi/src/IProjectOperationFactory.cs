/*
 * Declares the lookup that yields a project operation for a string id and a project.
 */
namespace Garletor.ProjectApi
{
	public interface IProjectOperationFactory
	{
		IProjectOperation Resolve(string id, IProject project);
	}
}
