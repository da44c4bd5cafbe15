/*
 * Contract for asynchronously fetching the default project phases, as ProjectPhaseInfo items, from
 * a project server.
 */
using System.Collections.Generic;
using System.Threading.Tasks;
using Garletor.ProjectApi.Server.Model;

namespace Garletor.TranslationStudio.ProjectManagement.ProjectServerSettings.Facade
{
	public interface IProjectServerPhasesFacade
	{
		Task<IEnumerable<ProjectPhaseInfo>> GetDefaultProjectPhases();
	}
}
