/*
 * GetDefaultProjectPhases returns an already completed task holding an empty sequence, so callers
 * that await it see no phases.
 */
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Garletor.ProjectApi.Server.Model;

namespace Garletor.TranslationStudio.ProjectManagement.ProjectServerSettings.Facade.Nulls
{
    internal class NullProjectServerPhasesFacade : IProjectServerPhasesFacade
    {
        public Task<IEnumerable<ProjectPhaseInfo>> GetDefaultProjectPhases()
        {
            return Task.FromResult(Enumerable.Empty<ProjectPhaseInfo>());
        }
    }
}
