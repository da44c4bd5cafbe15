/*
 * Supplies a fixed set of four default project phases. Each internal phase name is paired with its
 * localized display name from StringResources, and no server is contacted.
 */
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Garletor.ProjectApi.Server.Model;

namespace Garletor.TranslationStudio.ProjectManagement.ProjectServerSettings.Facade
{
    public class ProjectServerPhasesFacade : IProjectServerPhasesFacade
    {
        private readonly IEnumerable<ProjectPhaseInfo> _phases;

        public ProjectServerPhasesFacade()
        {
            var phases = new Dictionary<string, string>
            {
                { "Preparation", StringResources.Phase_Preparation},
                { "Translation", StringResources.Phase_Translation},
                { "Review", StringResources.Phase_Review},
                { "Finalisation", StringResources.Phase_Finalisation}
            };

            // Order is the zero-based position in the dictionary's enumeration. The query is
            // deferred over the local dictionary, so each enumeration creates new ProjectPhaseInfo
            // objects.
            _phases = phases.Select((s, i) => new ProjectPhaseInfo
            {
                Name = s.Key, Order = i, CustomName = s.Value
            });
        }

        public Task<IEnumerable<ProjectPhaseInfo>> GetDefaultProjectPhases()
        {
            return Task.FromResult(_phases.AsEnumerable());
        }
    }
}
