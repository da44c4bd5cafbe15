/*
 * Declares getting a workflow from a plugin registry, and storing, updating and removing manual
 * tasks, either singly or for a whole project by its guid.
 */
using Garletor.Core.PluginFramework;
using System;

namespace Garletor.ProjectApi
{
	public interface IWorkflowProviderRepository
	{
		IWorkflow GetWorkflow(IPluginRegistry pluginRegistry);
		void AddOrUpdateManualTask(IManualTask task);
		void RemoveManualTask(IManualTask task);
		void RemoveProjectManualTask(Guid projectGuid);
	}
}
