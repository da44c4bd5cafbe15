/*
 * CanPublishProject tests a project list before PublishProject acts on it.
 */
using System.Collections.Generic;
using Garletor.ProjectApi;

namespace Garletor.TranslationStudio.ProjectServerPlugin.Interfaces
{
	public interface IPublishProjectWorker
	{
		bool CanPublishProject(IList<IProject> projects);

		void PublishProject(IList<IProject> projects);
	}
}
