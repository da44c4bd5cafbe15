using System.IO;
using System.Linq;
using System.Threading;
using Garletor.Desktop.Platform;
using Garletor.Desktop.Platform.Services;
using Garletor.ProjectApi;
using Garletor.TranslationStudio.Api.ProjectManagement;

namespace Garletor.TranslationStudio.Common.SetupWizard
{
	/// <summary>
	/// Copies the sample projects that come with the program among the user's projects, imports them and makes the
	/// first one the current project. Each sample project is a project file in a folder of its own, which is copied
	/// whole; the version manager keeps the program version whose samples were extracted.
	/// </summary>
	internal class SamplesManager : ISamplesManager
	{
		/// <summary>
		/// The id of the extracted samples' version in the version manager.
		/// </summary>
		internal const string SamplesVersionId = "Samples";

		private readonly IProjectManagementService _projectManagementService;

		public SamplesManager(IProjectManagementService projectManagementService)
		{
			_projectManagementService = projectManagementService;
		}

		public void ExtractAndOpenSamples(IStudioWindow studioWindow, string applicationProductVersion, string fromFolder, string toFolder)
		{
			var sampleProjects = Directory.Exists(fromFolder)
				? Directory.GetFiles(fromFolder, "*" + FileTypes.ProjectFileExtension, SearchOption.AllDirectories)
				: new string[0];
			if (sampleProjects.Length == 0)
			{
				GlobalServices.MessageService.ShowInformation(StringResources.SamplesManager_NoSampleProjects);
				return;
			}

			var versionManager = StudioPlatform.Studio.VersionManager;
			versionManager.Load();
			// Samples extracted for this version already are among the projects: they only open again.
			if (versionManager.GetVersion(SamplesVersionId) == applicationProductVersion)
			{
				var extracted = sampleProjects
					.Select(path => Path.Combine(toFolder, new DirectoryInfo(Path.GetDirectoryName(path)).Name, Path.GetFileName(path)))
					.ToArray();
				var project = _projectManagementService.Projects.FirstOrDefault(p => extracted.Any(path => string.Equals(p.ProjectFilePath, path, System.StringComparison.OrdinalIgnoreCase)));
				if (project != null)
				{
					Open(studioWindow, project);
					return;
				}
			}

			var request = new ExtractSamplesJobRequest(sampleProjects, _projectManagementService, toFolder, SamplesVersionId, versionManager);
			var job = GlobalServices.JobService.ScheduleJob(request);
			// The job may finish before the handler is attached: whichever sees it first opens the samples, once.
			int opened = 0;
			JobEventHandler open = finishedJob =>
			{
				if (finishedJob.Status == JobStatus.Completed && request.ExtractedProjects.Count > 0
					&& Interlocked.Exchange(ref opened, 1) == 0)
				{
					Open(studioWindow, request.ExtractedProjects[0]);
				}
			};
			job.Finished += open;
			if (job.IsFinished)
			{
				open(job);
			}
		}

		private void Open(IStudioWindow studioWindow, IProject project)
		{
			_projectManagementService.CurrentProject = project;
			studioWindow?.Activate();
		}
	}
}
