/*
 * Copies each selected sample project's folder into the samples project folder, imports the copied
 * project file through the project management service, and collects the imported projects in
 * ExtractedProjects. Execute reports progress up to 90 while looping, then records the running
 * application's product version under the samples version id and saves it, finishing at 100.
 * CopyDirectory copies files and subfolders recursively, overwriting files that already exist.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Garletor.Desktop.Platform;
using Garletor.Desktop.Platform.Services;
using Garletor.ProjectApi;
using Garletor.TranslationStudio.Api.ProjectManagement;

namespace Garletor.TranslationStudio.Common.SetupWizard
{
	internal class ExtractSamplesJobRequest : AbstractJobRequest
	{
		/// <summary>
		/// Filled by Execute in the order the paths are enumerated, and empty until then.
		/// </summary>
		public List<IProject> ExtractedProjects { get; private set; }

		private readonly IEnumerable<string> _sampleProjectsToExtract;
		private readonly IProjectManagementService _projectManagementService;
		private readonly string _samplesProjectFolder;
		private readonly string _samplesVersionId;
		private readonly IVersionManager _versionManager;

		public ExtractSamplesJobRequest(IEnumerable<string> sampleProjectsToExtract, IProjectManagementService projectManagementService, string samplesProjectFolder, string samplesVersionId, IVersionManager versionManager)
		  :base(StringResources.SamplesManager_ExtractingSamples, true)
		{
			_sampleProjectsToExtract = sampleProjectsToExtract;
			_projectManagementService = projectManagementService;
			_samplesProjectFolder = samplesProjectFolder;
			_samplesVersionId = samplesVersionId;
			_versionManager = versionManager;

			ExtractedProjects = new List<IProject>();
		}

		public override void Execute(IJobExecutionContext context)
		{
			context.ReportProgress(1);

			int count = 0;
			// Integer share of the first 90 percent for each project. For example, 4 projects give
			// 22 each, reporting 22, 44, 66 and 88 before the fixed 90 below.
			int increment = 90 / _sampleProjectsToExtract.Count();
			foreach (string extractProjectPath in _sampleProjectsToExtract)
			{
				string extractProjectFileName = Path.GetFileName(extractProjectPath);
				string samplesSourceDir = Path.GetDirectoryName(extractProjectPath);
				// The project's parent folder name is kept as the subfolder, so
				// ...\SampleA\Project.ext is copied to <samples folder>\SampleA\Project.ext.
				string samplesSubFolder = new DirectoryInfo(samplesSourceDir).Name;
				string samplesTargetDir = Path.Combine(_samplesProjectFolder, samplesSubFolder);
				string extractProjectTargetFilePath = Path.Combine(samplesTargetDir, extractProjectFileName);

				CopyDirectory(new DirectoryInfo(samplesSourceDir), new DirectoryInfo(samplesTargetDir));

				// Imports from the copied location, so the registered project points into the
				// samples folder rather than the source.
				ExtractedProjects.Add(_projectManagementService.ProjectsProvider.ImportProject(extractProjectTargetFilePath));

				context.ReportProgress((++count) * increment);
			}

			context.ReportProgress(90);

			// Reached only after every project has been copied and imported, so an exception
			// earlier leaves the stored version unchanged.
			_versionManager.SetVersion(_samplesVersionId, System.Windows.Forms.Application.ProductVersion);
			_versionManager.Save();

			context.ReportProgress(100);
		}

		private static void CopyDirectory(DirectoryInfo diSource, DirectoryInfo diDestination)
		{
			if (diSource == null)
			{
				throw new ArgumentException("Source Directory: NULL");
			}
			if (diDestination == null)
			{
				throw new ArgumentException("Destination Directory: NULL");
			}
			if (!diSource.Exists)
			{
				throw new IOException("Source Directory: Does Not Exist");
			}

			string path = diDestination.FullName + Path.DirectorySeparatorChar + 
				diSource.FullName.Remove(0, diSource.FullName.Length);
			if (!Directory.Exists(path))
			{
				Directory.CreateDirectory(path);
			}

			// Each file's path, minus the source folder prefix, is appended to the destination
			// folder, and CopyTo with true overwrites existing files.
			foreach (FileInfo fi in diSource.GetFiles())
			{
				string destPath = diDestination.FullName + Path.DirectorySeparatorChar + 
					fi.FullName.Remove(0, diSource.FullName.Length);
				fi.CopyTo(destPath, true);
			}

			// Each subfolder's counterpart is created under the destination before recursing into
			// it.
			foreach (DirectoryInfo di in diSource.GetDirectories())
			{
				DirectoryInfo nextTargetSubDir = diDestination.CreateSubdirectory(di.Name);
				CopyDirectory(di, nextTargetSubDir);
			}
		}
	}
}
