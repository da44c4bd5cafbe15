/*
 * Builds the upload package for the cloud migration. It copies the project file, reference files,
 * source revisions and the .bcm files made by ConvertTranslatableFilesToBCMHandler into a
 * temporary folder, zips that folder, and stores the zip path on the request for later handlers.
 * The temporary root is also kept on the shared wizard data. On failure the whole temporary root
 * is deleted and the exception is rethrown.
 */
using System;
using System.IO;
using System.Linq;

using Microsoft.Extensions.Logging;

using Garletor.Desktop.Platform.ChainOfResponsability;
using Garletor.Platform.Interfaces.SystemIO;
using Garletor.ProjectApi;
using Garletor.TranslationStudio.LanguageCloud.Interfaces;

namespace Garletor.TranslationStudio.LanguageCloud.ProjectMigrationWizard.SaveData.SaveToCloudOperationHandlers
{
    public class CreateCloudPackageHandler : Handler<MigrateToCloudRequestData>
    {
        private const string BcmExtension = "bcm";
        private readonly IProject _project;
        private readonly IProjectMigrationWizardData _wizardData;
        private readonly IZipCompress _zipCompress;
        private readonly IDirectory _directory;
        private readonly ILogger _logger;

        public CreateCloudPackageHandler(IProjectMigrationWizardData wizardData, IZipCompress zipCompress,
            IDirectory directory, ILogger logger)
        {
            _project = wizardData.Project;
            _wizardData = wizardData;
            _zipCompress = zipCompress;
            _directory = directory;
            _logger = logger;
        }

        public override void Handle(MigrateToCloudRequestData migrateToCloudRequestData)
        {
            var projectManifestPath = _project.ProjectFilePath;
            // For a project named Demo with Guid g, the copy folder is %TEMP%\STC_g\Demo and the
            // zip is %TEMP%\STC_g\Demo.zip, both under the same root.
            _wizardData.TempPath = Path.Combine(Path.GetTempPath(), $"STC_{_project.Guid}");
            var projectCopyLocation = Path.Combine(_wizardData.TempPath, _project.Name);
            var zipPath = Path.Combine(_wizardData.TempPath, _project.Name + ".zip");
            try
            {
                CreatePackage(projectManifestPath, projectCopyLocation, zipPath);
                migrateToCloudRequestData.PackagePath = zipPath;
            }
            catch (Exception ex)
            {
                // On failure the whole temporary root is removed, including any partial copy or
                // zip, and the exception is rethrown so the chain stops.
                _logger.LogError(ex, ex.Message);
                if (_directory.Exists(_wizardData.TempPath))
                {
                    _directory.Delete(_wizardData.TempPath, true);
                }
                throw;
            }

            base.Handle(migrateToCloudRequestData);
        }

        private void CreatePackage(string projectManifestPath, string projectCopyLocation, string zipPath)
        {
            // The project manifest is copied first. Project files with any role other than
            // Reference or Translatable are not packaged.
            CopyFile(projectManifestPath, projectCopyLocation);
            var projectFiles = _project.GetAllProjectFiles();

            foreach (var projectFile in projectFiles)
            {
                if (projectFile.FileRole == FileRole.Reference)
                {
                    CopyFile(projectFile.LocalFilePath, projectCopyLocation);
                }
                else if (projectFile.FileRole == FileRole.Translatable)
                {
                    if (projectFile is ILanguageFile languageFile && languageFile.IsSource)
                    {
                        // A source file also carries the local file of its first revision. Every
                        // translatable file, source or target, contributes its .bcm sibling.
                        CopyFile(languageFile.Revisions.FirstOrDefault().LocalFilePath, projectCopyLocation);
                    }

                    CopyFile(Path.ChangeExtension(projectFile.LocalFilePath, BcmExtension), projectCopyLocation);
                }
            }

            // After zipping, the copy folder is deleted, so only the zip remains under the
            // temporary root.
            _zipCompress.ZipDirectory(zipPath, projectCopyLocation);
            if (_directory.Exists(projectCopyLocation))
            {
                _directory.Delete(projectCopyLocation, true);
            }
        }

        protected virtual void CopyFile(string filePath, string targetPath)
        {
            var pathUtil = _project.ProjectsProvider.PathUtil;
            // The target is the copy folder joined with the path that MakeRelativePath returns for
            // the file against the project's LocalDataFolder.
            ProjectApi.Implementation.Util.CopyFile(filePath, Path.Combine(targetPath, pathUtil.MakeRelativePath(filePath, _project.LocalDataFolder)));
        }
    }
}
