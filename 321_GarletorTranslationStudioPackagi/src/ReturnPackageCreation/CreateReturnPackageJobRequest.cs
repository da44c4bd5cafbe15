/*
 * Builds a package project in a new temporary folder, adds each distinct project file behind the
 * selected task files, then adds each selected task with its files. It then writes the package to
 * the target path and deletes the folder. Progress climbs to 90 over the files and reaches 100 at
 * the end.
 */
using System;
using System.IO;
using System.Linq;
using Garletor.Desktop.Platform.Services;
using Garletor.ProjectApi;
using Garletor.TranslationStudio.Api.Packaging;

namespace Garletor.TranslationStudio.Packaging.ReturnPackageCreation
{
    /// <summary>
    /// Makes the return package the wizard's data describes: a return package project of the project (in a folder of its
    /// own under the temporary folder) holding the selected files as they are on this computer and the tasks they belong
    /// to, written to the package file.
    /// </summary>
    public class CreateReturnPackageJobRequest : AbstractJobRequest
    {
        private const string ReturnPackagesFolderName = "ReturnPackages";

        private readonly ICreateReturnPackageWizardData _data;

        public CreateReturnPackageJobRequest(ICreateReturnPackageWizardData data)
            : base(StringResources.CreateReturnPackageWizard_ProcessingPage_Name, true)
        {
            _data = data;
        }

        public override void Execute(IJobExecutionContext context)
        {
            var project = _data.Project;
            // The "N" format gives 32 hex digits without hyphens, so each run gets a folder of its
            // own.
            var folder = Path.Combine(Path.GetTempPath(), ReturnPackagesFolderName, Guid.NewGuid().ToString("N"));
            // The provider must be an ILocalProjectServer or the cast throws. The project's Guid
            // is passed to the new package project.
            var returnProject = ((ILocalProjectServer)project.ProjectsProvider).CreatePackageProject(project.Name, PackageType.ReturnPackage,
                project.SourceLanguage, folder, project.Guid);
            returnProject.Comment = _data.Comment;

            // A file in several tasks is added only once.
            var projectFiles = _data.SelectedTaskFiles.Select(taskFile => taskFile.ProjectFile).Distinct().ToArray();
            for (int i = 0; i < projectFiles.Length; i++)
            {
                // A file that is neither translatable nor localizable is not added, but it still
                // counts toward progress.
                if (projectFiles[i] is ITranslatableFile translatableFile)
                {
                    returnProject.AddTranslatableFile(translatableFile.LocalFilePath, translatableFile.FolderInProject, translatableFile.Language,
                        translatableFile.Guid, translatableFile.FileTypeDefinitionId, null, null);
                }
                else if (projectFiles[i] is ILocalizableFile localizableFile)
                {
                    returnProject.AddLocalizableFile(localizableFile.LocalFilePath, localizableFile.FolderInProject, localizableFile.Language,
                        localizableFile.Guid, null, null);
                }
                // Integer arithmetic: with 3 files this reports 30, 60 and 90. With no files the
                // loop never runs, so nothing is divided by zero.
                context.ReportProgress(90 * (i + 1) / projectFiles.Length);
            }

            foreach (var task in _data.SelectedTasks)
            {
                returnProject.AddManualTask(task, _data.SelectedTaskFiles.Where(taskFile => taskFile.Task == task).ToArray(), null);
            }

            // Creates the target's folder when it is missing.
            Directory.CreateDirectory(Path.GetDirectoryName(_data.PackageTargetFilePath));
            returnProject.CreatePackage(_data.PackageTargetFilePath);
            Directory.Delete(folder, true);
            context.ReportProgress(100);
        }
    }
}
