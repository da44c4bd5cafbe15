/*
 * Exports each task file into a folder named for the file's language ISO abbreviation under the
 * configured export location. ProcessFile reads the ExportFilesSettings group from the file's own
 * settings into _settings, which the copy and download helpers then read, so settings must be
 * loaded before any helper runs. If the setting asks for the original version and the file is not
 * a bilingual target, native files are generated through the base class and each one is copied
 * out. Otherwise the latest version or the most recent bilingual revision is downloaded. A
 * cancellation ends the file quietly, and any other error is logged and rethrown.
 */
using System;
using System.IO;
using Microsoft.Extensions.Logging;
using Garletor.ProjectApi.Settings;


namespace Garletor.ProjectApi.AutomaticTasks.GenerateTargetTranslation
{
    /// <summary>
    /// Exports Files
    /// </summary>
    internal class ExportFilesTask : NativeFileGenerator
    {
        private readonly ILogger _log;
        /// <summary>
        /// Replaced for every processed file, so the helpers always see the settings of the file
        /// currently being handled.
        /// </summary>
        private ExportFilesSettings _settings;

        public ExportFilesTask(ILoggerFactory loggerFactory) : base(false)
        {
            _log = loggerFactory.CreateLogger<ExportFilesTask>();
        }

        protected override void ProcessFile(IExecutingTaskFile executingTaskFile)
        {
            base.ProcessFile(executingTaskFile);
            try
            {
                ITranslatableFile tf = executingTaskFile.TranslatableFile;
                // A project file with no translatable counterpart has nothing to export, so it is
                // marked complete and skipped.
                if (tf == null)
                {
                    executingTaskFile.Complete();
                    return;
                }
                _settings = GetSettings(executingTaskFile);

                // An original-version export of a bilingual target file has no native file to
                // generate here, so it falls back to downloading the latest version.
                if (_settings.ExportFileVersion.Value == ExportFileVersion.ExportOriginalVersion)
                {
                    if (tf.TaskFileType != TaskFileType.BilingualTargetFile)
                    {
                        GenerateFiles();
                        ProcessGeneratedFiles((translatableFile, fileInfo, updateRevisions) =>
                        {
                            // The generated file is saved under the name taken from its original
                            // file path, so the export keeps the original file name. For example,
                            // an original path ending in report.docx is exported as report.docx
                            // whatever the generated file is called.
                            CopyFile(translatableFile, Path.GetFileName(fileInfo.OriginalFilePath),
                                          fileInfo.GeneratedFilePath);
                        });
                    }
                    else
                    {
                        CopyLatestVersion();
                    }
                }
                else if (_settings.ExportFileVersion.Value == ExportFileVersion.ExportBilingualVersion)
                {
                    CopyLatestBilingualVersion();
                }
                else
                {
                    // Any setting value other than the two handled above downloads the latest
                    // version.
                    CopyLatestVersion();
                }
            }
            catch (CancelException)
            {
            }
            catch (Exception exception)
            {
                // Other errors are logged with their message and stack trace, then rethrown so the
                // task framework still sees the failure.
                _log.LogError(exception, exception.Message + "\r\n" + exception.StackTrace);
                throw;
            }
        }

        /// <summary>
        /// Builds the path ExportLocation, then the ISO abbreviation, then FolderInProject if it
        /// has one, then the file name. For example, "de" and "docs" with a.docx give
        /// ExportLocation\de\docs\a.docx. Missing folders are created, and an existing file at the
        /// destination is overwritten.
        /// </summary>
        private void CopyFile(ITranslatableFile translatableFile, string fileName, string sourceFilePath)
        {
            //Get path and create directory if it doesn't exist
            string exportFolderPath = Path.Combine(_settings.ExportLocation, translatableFile.Language.IsoAbbreviation);
            // A null or empty FolderInProject puts the file directly in the language folder.
            if (!String.IsNullOrEmpty(translatableFile.FolderInProject))
            {
                exportFolderPath = Path.Combine(exportFolderPath, translatableFile.FolderInProject);
            }

            string destinationPath = Path.Combine(exportFolderPath, fileName);
            // CreateDirectory does nothing when the folder already exists, so repeated exports to
            // the same language are fine.
            Directory.CreateDirectory(exportFolderPath);

            //Copy the file
            File.Copy(sourceFilePath, destinationPath, true);
        }

        /// <summary>
        /// Downloads into the language folder only, without the FolderInProject subfolder that
        /// CopyFile adds.
        /// </summary>
        private void CopyLatestVersion()
        {
            string exportFolderPath = Path.Combine(_settings.ExportLocation, ExecutingTaskFile.TranslatableFile.Language.IsoAbbreviation);
            ExecutingTaskFile.TranslatableFile.DownloadLatestVersion(exportFolderPath);
        }

        /// <summary>
        /// Uses the same language folder as CopyLatestVersion, but downloads the most recent
        /// bilingual revision instead.
        /// </summary>
        private void CopyLatestBilingualVersion()
        {
            string exportFolderPath = Path.Combine(_settings.ExportLocation, ExecutingTaskFile.TranslatableFile.Language.IsoAbbreviation);
            ExecutingTaskFile.TranslatableFile.GetMostRecentBilingualRevision().Download(exportFolderPath);
        }

        /// <summary>
        /// Settings are read from the translatable file, not the project, so each file can carry
        /// its own export location and version choice.
        /// </summary>
        private ExportFilesSettings GetSettings(IExecutingTaskFile executingTaskFile)
        {
            return executingTaskFile.TranslatableFile.Settings.GetSettingsGroup<ExportFilesSettings>();
        }
    }
}
