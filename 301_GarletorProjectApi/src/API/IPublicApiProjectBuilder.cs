/*
 * Declares the contract that builds a MideLix.API.Projects project from a project of this API.
 */
namespace Garletor.ProjectApi.API
{
	public interface IPublicApiProjectBuilder
    {
		MideLix.API.Projects.IProject Build(IProject project);
	}
}
