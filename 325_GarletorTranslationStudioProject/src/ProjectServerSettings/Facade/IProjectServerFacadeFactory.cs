/*
 * Factory contract creating users and phases facades, each bound to the given server address.
 */
using System;

namespace Garletor.TranslationStudio.ProjectManagement.ProjectServerSettings.Facade
{
	public interface IProjectServerFacadeFactory
	{
		IProjectServerUsersFacade CreateProjectServerUsers(Uri project);
		IProjectServerPhasesFacade CreateProjectServerPhases(Uri project);
	}
}
