/*
 * Defines project lookups. One project is fetched asynchronously by account and project id. Batch
 * lists are built synchronously, either from a list of accounts or from a map of account id to
 * project ids.
 */
using Garletor.ApiClientSdk.StudioBFF.Models;
using Garletor.BestMatchService.Common.Identity;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace Garletor.ProjectApi.Implementation.Interfaces
{
  public interface IAccountServicesCache
  {
    Task<DetailedProject> GetProject(string accountId, string projectId);
    List<Garletor.ApiClientSdk.StudioBFF.Models.Project> GetProjectsInParallel(List<IAccount> accounts);
    List<Garletor.ApiClientSdk.StudioBFF.Models.Project> GetProjects(Dictionary<string, string[]> accountsAndProjectIds);
  }
}
