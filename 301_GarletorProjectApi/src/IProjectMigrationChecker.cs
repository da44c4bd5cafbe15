/*
 * Declares an async check that takes a service and projects, and returns lists of projects under
 * string keys.
 */
using System.Collections.Generic;
using System.Threading.Tasks;
using Garletor.ApiClientSdk.StudioBFF;

namespace Garletor.ProjectApi
{
	public interface IProjectMigrationChecker
	{
		Task<Dictionary<string, List<IProject>>> CheckForMigrationAsync(IStudioBFFService studioBFFService, List<IProject> projects);

	}
}
