/*
 * Builds a new ProjectCommuteService for each call, wrapping the given client manager.
 */
using Garletor.ProjectApi.Server;

namespace Garletor.TranslationStudio.Common.ProjectCommute
{ 
  public class ProjectCommuteServiceBuilder : IProjectCommuteServiceBuilder
  {
    public IProjectCommuteService Build(ICommuteClientManager commuteClientManager)
    {
      return new ProjectCommuteService(commuteClientManager);
    }
  }
}
