/*
 * An event payload that names the cloud project to sync; the project is set once in the
 * constructor.
 */
using Garletor.ProjectApi;

namespace Garletor.TranslationStudio.Api.Common
{
	public class SyncCloudProjectEvent
	{
		public SyncCloudProjectEvent(IProject project)
		{
			Project = project;
		}

		public IProject Project { get; }
	}
}
