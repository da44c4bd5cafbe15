/*
 * Generates target files and writes them to a per-language export folder, under the location given
 * in the file's ExportFilesSettings. For each file, ProcessFile loads those settings into the
 * shared _settings field and then picks a path. If the original version is requested for a file
 * that is not a bilingual target, native files are generated and copied. A bilingual target falls
 * back to its latest version, a bilingual export takes the newest bilingual revision, and every
 * other choice downloads the latest version. Files without a translatable file complete at once,
 * cancellation is ignored, and other exceptions are logged and rethrown.
 */
using System;
using System.IO;
using Microsoft.Extensions.Logging;
using Garletor.ProjectApi.Settings;


namespace Garletor.ProjectApi.AutomaticTasks.GenerateTargetTranslation
{
    internal class GenerateTargetFileLC : NativeFileGenerator
    {
        private readonly ILogger _log;
        /// <summary>
        /// Written at the start of each ProcessFile and read by every copy helper; it always holds
        /// the settings of the file being processed.
        /// </summary>
        private ExportFilesSettings _settings;
        
        public GenerateTargetFileLC(ILoggerFactory loggerFactory)
            : base(false)
        {
            _log = loggerFactory.CreateLogger<GenerateTargetFileLC>();
        }

        protected override void ProcessFile(IExecutingTaskFile executingTaskFile)
        {
            base.ProcessFile(executingTaskFile);
            try
            {
                ITranslatableFile tf = executingTaskFile.TranslatableFile;
                // Files with no translatable counterpart are completed without exporting anything.
                if (tf == null)
                {
                    executingTaskFile.Complete();
                    return;
                }
                _settings = GetSettings(executingTaskFile);

                // A bilingual target file cannot be regenerated into a native file on this path,
                // so its latest stored version is downloaded instead.
                if (_settings.ExportFileVersion.Value == ExportFileVersion.ExportOriginalVersion)
                {
                    if (tf.TaskFileType != TaskFileType.BilingualTargetFile)
                    {
                        GenerateFiles();
                        ProcessGeneratedFiles((translatableFile, fileInfo, updateRevisions) =>
                        {
                            // The destination keeps the file name of the original file path, not
                            // the name of the generated file.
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
                    // The bilingual setting exports the most recent bilingual revision rather than
                    // a native file.
                    CopyLatestBilingualVersion();
                }
                else
                {
                    // Settings other than the original or bilingual version fall through to the
                    // latest version.
                    CopyLatestVersion();
                }
            }
            catch (CancelException)
            {
            }
            catch (Exception exception)
            {
                // Logs the message together with the stack trace, then rethrows so the failure is
                // not hidden from the task run.
                _log.LogError(exception, exception.Message + "\r\n" + exception.StackTrace);
                throw;
            }
        }

        /// <summary>
        /// The destination is ExportLocation, then the language ISO code, then FolderInProject when
        /// it is not null or empty, then fileName. For example, "fr" with FolderInProject "src" and
        /// x.xml gives ExportLocation\fr\src\x.xml. Any existing file there is replaced.
        /// </summary>
        private void CopyFile(ITranslatableFile translatableFile, string fileName, string sourceFilePath)
        {
            //Get path and create directory if it doesn't exist
            string exportFolderPath = Path.Combine(_settings.ExportLocation, translatableFile.Language.IsoAbbreviation);
            if (!String.IsNullOrEmpty(translatableFile.FolderInProject))
            {
                exportFolderPath = Path.Combine(exportFolderPath, translatableFile.FolderInProject);
            }

            string destinationPath = Path.Combine(exportFolderPath, fileName);
            // Creates any missing folders on the path; an existing folder is left unchanged.
            Directory.CreateDirectory(exportFolderPath);

            //Copy the file
            File.Copy(sourceFilePath, destinationPath, true);
        }

        /// <summary>
        /// The download goes into the language folder only; FolderInProject is not used on this
        /// path.
        /// </summary>
        private void CopyLatestVersion()
        {
            string exportFolderPath = Path.Combine(_settings.ExportLocation, ExecutingTaskFile.TranslatableFile.Language.IsoAbbreviation);
            ExecutingTaskFile.TranslatableFile.DownloadLatestVersion(exportFolderPath);
        }

        private void CopyLatestBilingualVersion()
        {
            // Takes the most recent bilingual revision and downloads it into the language folder.
            string exportFolderPath = Path.Combine(_settings.ExportLocation, ExecutingTaskFile.TranslatableFile.Language.IsoAbbreviation);
            ExecutingTaskFile.TranslatableFile.GetMostRecentBilingualRevision().Download(exportFolderPath);
        }

        private ExportFilesSettings GetSettings(IExecutingTaskFile executingTaskFile)
        {
            // Reads the settings group from the file's own settings, so the values can differ from
            // file to file.
            return executingTaskFile.TranslatableFile.Settings.GetSettingsGroup<ExportFilesSettings>();
        }
    }
}
