/*
 * Defines storage for projects-provider entries, each identified by its local data folder. Entries
 * can be added, checked, listed, removed and re-pointed to a new folder, and Save persists the
 * changes.
 */
using Garletor.ProjectApi.Implementation.Server;
using System.Collections.Generic;

namespace Garletor.ProjectApi.Implementation.Interfaces
{
  public interface IApplicationRepository
  {
    void AddProjectsProvider(ProjectsProviderInfo providerInfo);
    bool Exists(string localDataFolder);
    List<ProjectsProviderInfo> GetAllProviders();
    void RemoveProjectsProvider(string localDataFolder);
    void Save();
    void UpdateLocalProjectServerDataFolder(string oldDataFolder, string newDataFolder);
  }
}
