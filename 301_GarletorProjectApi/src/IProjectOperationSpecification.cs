/*
 * Declares a predicate that tells whether a given project meets some condition.
 */
namespace Garletor.ProjectApi
{
	public interface IProjectOperationSpecification
	{
		bool IsSatisfiedBy(IProject project);
	}
}
