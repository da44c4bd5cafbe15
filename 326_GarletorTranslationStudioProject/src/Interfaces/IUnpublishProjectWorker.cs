/*
 * CanUnpublishProject tests a project list before UnpublishProject acts on it.
 */
using System.Collections.Generic;
using Garletor.ProjectApi;

namespace Garletor.TranslationStudio.ProjectServerPlugin.Interfaces
{
	public interface IUnpublishProjectWorker
	{
		bool CanUnpublishProject(IList<IProject> projects);

		void UnpublishProject(IList<IProject> projects);
	}
}
