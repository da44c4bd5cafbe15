/*
 * Declares how to fetch projects across accounts. A single detailed project is fetched
 * asynchronously, and lists of projects are returned synchronously.
 */
using System.Collections.Generic;
using System.Reflection.Emit;
using System.Threading.Tasks;
using Garletor.BestMatchServiceStudioIntegration.Common.Identity;
using Garletor.ApiClientSdk.StudioBFF.Models;
using Garletor.ApiClientSdk.StudioBFF;

namespace Garletor.ProjectApi
{
	public interface IAccountServicesCache
	{
		Task<DetailedProject> GetProjectAsync(string accountId, string projectId);

		/// <summary>
		/// Returns the projects found for the given accounts.
		/// </summary>
		List<Project> GetProjectsInParallel(List<IAccount> accounts);

		/// <summary>
		/// Keys are account ids, each mapped to an array of project ids.
		/// </summary>
		List<Project> GetProjects(Dictionary<string, string[]> accountsAndProjectIds);
	}
}
