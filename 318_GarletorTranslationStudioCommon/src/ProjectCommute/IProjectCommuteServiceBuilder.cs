/*
 * Builds a project commute service from a commute client manager.
 */
using Garletor.ProjectApi.Server;

namespace Garletor.TranslationStudio.Common.ProjectCommute
{ 
  public interface IProjectCommuteServiceBuilder
  {
    IProjectCommuteService Build(ICommuteClientManager commuteClientManager);
  }
}
