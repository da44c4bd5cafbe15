/*
 * Builds the ordered job list the package creation wizard runs, paired with a processing caption.
 * For a published project it first adds a check-out job and, when native source files are needed,
 * a download job. It then adds one package creation job per package in the wizard data. An
 * unpublished project gets only the package creation jobs.
 */
using System.Collections.Generic;
using System.Linq;
using Garletor.Desktop.Platform.Services;
using Garletor.Desktop.Platform.Wizard.Framework;
using Garletor.ProjectApi;
using Garletor.ProjectApi.Server;
using Garletor.TranslationStudio.Api.Packaging;
using Garletor.TranslationStudio.Common.Files;
using Garletor.TranslationStudio.Common.Server;

namespace Garletor.TranslationStudio.Packaging.ProjectPackageCreationWizard
{
	internal class ProjectPackageCreationJobRequestFactory : IJobRequestFactory<ICreateProjectPackageWizardData>
	{
		private readonly IProjectServerCommuteClientFactory _projectServerCommuteClientFactory;

		public ProjectPackageCreationJobRequestFactory(IProjectServerCommuteClientFactory projectServerCommuteClientFactory)
		{
			_projectServerCommuteClientFactory = projectServerCommuteClientFactory;
		}

		public (string, IJobRequest[]) CreateJob(ICreateProjectPackageWizardData model)
		{
			CheckOutJobRequest checkOutJobRequest = null;
			DownloadNativeJobRequest downloadNativeJobRequest = null;

			if (model.Project.IsPublished)
			{
				// Non-reference task files that are neither checked out to the current user nor
				// already downloaded have to be fetched.
				var taskFilesToDownload = model.Packages
					.SelectMany(package => package.TaskFiles).Where(taskFile => taskFile.FilePurpose != FilePurpose.Reference)
					.Select(@file => @file.ProjectFile)
					.Where(projectFile => !projectFile.CheckedOutToMe &&
					                      projectFile.LocalFileState != LocalFileState.Downloaded).ToArray();

				var allProjectFilesFromPackages = model.Packages.SelectMany(package => package.TaskFiles)
					.Select(taskFile => taskFile.ProjectFile);

				// Takes task files queued for check-out or update, plus queued child files of
				// merged translatable files. Union drops duplicates between the two sets. The
				// single | evaluates both comparisons and gives the same result as ||.
				var taskFilesToCheckOut = allProjectFilesFromPackages.Where(projectFile =>
					projectFile.LocalFileState == LocalFileState.EnqueuedForCheckOut |
					projectFile.LocalFileState == LocalFileState.EnqueuedForUpdate).Union(
					allProjectFilesFromPackages.Where(@file => @file is IMergedTranslatableFile)
						.SelectMany(mergedTranslatableFile => ((IMergedTranslatableFile)mergedTranslatableFile).ChildFiles)
						.Where(childFile => childFile.LocalFileState == LocalFileState.EnqueuedForCheckOut |
						                    childFile.LocalFileState == LocalFileState.EnqueuedForUpdate)).ToArray();

				// For each target-language task file, its source-language file is collected too,
				// so that queued source files are checked out along with their targets.
				var targetFilesFromPackages = model.Packages.SelectMany(package => package.TaskFiles)
					.Select(taskFile => taskFile.TranslatableFile)
					.Where(translatableFile => translatableFile != null && !translatableFile.IsSource)
					.Select(translatableFile => translatableFile.SourceLanguageFile);

				var sourceFilesToCheckOut = targetFilesFromPackages.Where(sourceFile =>
					sourceFile.LocalFileState == LocalFileState.EnqueuedForCheckOut |
					sourceFile.LocalFileState == LocalFileState.EnqueuedForUpdate).Union(
						targetFilesFromPackages.Where(@file => @file is IMergedTranslatableFile)
							.SelectMany(@file => ((IMergedTranslatableFile)@file).ChildFiles)
							.Where(childFile =>
								childFile.LocalFileState == LocalFileState.EnqueuedForCheckOut |
								childFile.LocalFileState == LocalFileState.EnqueuedForUpdate))
					.ToArray();

				if (sourceFilesToCheckOut.Length > 0)
				{
					taskFilesToCheckOut = taskFilesToCheckOut.Concat(sourceFilesToCheckOut).ToArray();
				}
				
				if (taskFilesToDownload.Length > 0 || taskFilesToCheckOut.Length > 0)
				{
					// Source files needed for the downloads are added to the check-out list. If
					// there are any, they also get their own native download job.
					var sourceFilesToDownload = FileUtil.GetSourceFilesForDownload(taskFilesToDownload);

					taskFilesToCheckOut = taskFilesToCheckOut.Concat(sourceFilesToDownload).ToArray();

					checkOutJobRequest = new CheckOutJobRequest(model.Project, taskFilesToDownload, taskFilesToCheckOut);

					if (sourceFilesToDownload.Any())
					{
						downloadNativeJobRequest =
							new DownloadNativeJobRequest(model.Project, sourceFilesToDownload,
								_projectServerCommuteClientFactory);
					}
				}
			}

			// Jobs run in list order: check-out, then native download, then one creation job per
			// package in model order.
			var jobRequests = new List<IJobRequest>();

			if (checkOutJobRequest != null)
			{
				jobRequests.Add(checkOutJobRequest);
			}
			if (downloadNativeJobRequest != null)
			{
				jobRequests.Add(downloadNativeJobRequest);
			}
			foreach (var package in model.Packages)
			{
				jobRequests.Add(new CreateProjectPackageJobRequest(model, package));
			}

			return (StringResources.CreateProjectPackageWizard_Processing_CreatingPackages, jobRequests.ToArray());
		}
	}
}
