/*
 * Job whose execution only assigns the stored location to the project's LocalDataFolder; the
 * execution context is not used, so it reports no progress and checks no cancellation.
 */
using Garletor.Desktop.Platform.Services;
using Garletor.ProjectApi;

namespace Garletor.TranslationStudio.Common.Jobs
{
	public class CopyFilesToProjectLocationJobRequest : AbstractJobRequest
	{
		private readonly IProject _project;
		private readonly string _projectLocation;

		public CopyFilesToProjectLocationJobRequest(IProject project, string projectLocation) : base(StringResources.CopyFilesToProjectLocation, true)
			{
				_project = project;
				_projectLocation = projectLocation;
			}

		public override void Execute(IJobExecutionContext context)
		{
			_project.LocalDataFolder = _projectLocation;
		}
	}
}
