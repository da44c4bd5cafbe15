/*
 * Hands out null phase and user facades that return empty results; each call creates a new one and
 * ignores the Uri.
 */
using System;

namespace Garletor.TranslationStudio.ProjectManagement.ProjectServerSettings.Facade.Nulls
{
    internal class NullProjectServerFacadeFactory : IProjectServerFacadeFactory
    {
        public IProjectServerPhasesFacade CreateProjectServerPhases(Uri project)
        {
            return new NullProjectServerPhasesFacade();
        }

        public IProjectServerUsersFacade CreateProjectServerUsers(Uri project)
        {
            return new NullProjectServerUsersFacade();
        }
    }
}
