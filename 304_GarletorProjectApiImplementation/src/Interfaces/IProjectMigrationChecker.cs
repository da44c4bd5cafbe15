/*
 * Declares an asynchronous migration check that takes a Studio BFF service and a list of projects,
 * and returns those projects grouped under string keys.
 */
using System.Collections.Generic;
using System.Threading.Tasks;
using Garletor.ApiClientSdk.StudioBFF;

namespace Garletor.ProjectApi.Implementation.Interfaces
{
    public interface IProjectMigrationChecker
    {
        Task<Dictionary<string, List<IProject>>> CheckForMigration(IStudioBFFService studioBFFService, List<IProject> projects);
    }
}
