/*
 * Lists the phase information of a project, as supplied by a commute service.
 */
using Garletor.ProjectApi.Server;
using Garletor.ProjectApi.Server.Model;

namespace Garletor.TranslationStudio.Common.ProjectCommute
{ 
  public interface IProjectCommuteService
  {
    System.Collections.Generic.IEnumerable<ProjectPhaseInfo> GetProjectPhasesInfos(Garletor.ProjectApi.IProject project);
  }
}
