/*
 * Declares performing a project update through an action the caller supplies.
 */
using System;

namespace Garletor.ProjectApi.Server
{
	public interface IBackgroundProjectUpdater
	{
		void PerformProjectUpdate(IProject project, System.Action updateAction);
	}
}
