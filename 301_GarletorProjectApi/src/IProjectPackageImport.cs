/*
 * Combines the package import and package operation contracts and adds the read-only folder
 * proposed for the imported project.
 */
namespace Garletor.ProjectApi
{
	public interface IProjectPackageImport : IPackageImport, IPackageOperation
	{
		string ProposedProjectFolder { get; }
	}
}
