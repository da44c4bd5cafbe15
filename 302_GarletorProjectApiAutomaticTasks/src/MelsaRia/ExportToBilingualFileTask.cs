/*
 * Sets up export of one project file to a bilingual review document. ConfigureConverter reads the
 * export-for-review settings, then creates the folder root/language/folder-in-project and builds
 * the output path. It next runs a separate parse that looks for merged segments, handles an output
 * file that already exists, and finally adds a FileReaderProcessor to the task's converter. Any
 * early return leaves that processor out. FileComplete later looks the processor up by the file's
 * Guid and warns when it translated no segments.
 */
using System;
using Garletor.FileTypeSupport.Framework.BilingualApi;
using Garletor.FileTypeSupport.Framework.IntegrationApi;
using Garletor.FileTypeSupport.Utilities.GarletorXliffConvertor;
using Garletor.ProjectApi.AutomaticTasks.Tasks.MelsaRia;
using Garletor.ProjectApi.Settings;
using System.IO;
using System.Linq;
using Garletor.Platform.Interfaces.SystemIO;
using Garletor.ProjectApi.TaskImplementation;

namespace Garletor.ProjectApi.AutomaticTasks.MelsaRia
{
    public class ExportToBilingualFileTask : AbstractContentProcessorTaskImplementation
    {
        private readonly IDirectory _directoryWrapper;
        private readonly IFile _fileWrapper;
        public ExportToBilingualFileTask(IDirectory directoryWrapper, IFile fileWrapper)
        {
            _directoryWrapper = directoryWrapper;
            _fileWrapper = fileWrapper;
        }

        public override void ConfigureConverter(IExecutingTaskFile executingTaskFile, IMultiFileConverter multiFileConverter)
        {
            base.ConfigureConverter(executingTaskFile, multiFileConverter);

            // The settings group is read from the translatable file's settings, so each file can
            // carry its own export options.
            var exportForReviewTaskSettings = executingTaskFile.TranslatableFile.Settings.GetSettingsGroup<ExportForReviewTaskSettings>();

            string exportFolder = GetExportFolder(executingTaskFile, exportForReviewTaskSettings);
            if (string.IsNullOrEmpty(exportFolder))
            {
                // The folder step has already reported its failure, so the file is skipped without
                // adding a processor.
                return;
            }

            CheckCancel();

            string bilingualReviewDocumentPath = GetBilingualReviewDocumentPath(executingTaskFile, exportFolder, exportForReviewTaskSettings);
            if (string.IsNullOrEmpty(bilingualReviewDocumentPath))
            {
                return;
            }

            // The merged-segment parse runs before the existing-file check, so it also runs for
            // files whose export is then refused.
            ParseForMergedParagraphSegments(executingTaskFile);

            // With OverwriteExisting set, the file is kept for now, only a warning is given, and
            // processing goes on to add the reader.
            if (_fileWrapper.Exists(bilingualReviewDocumentPath))
            {
                // if existing file should be overwritten, the file will be overwritten when the file content
                // processing is finished. only report a warning here.
                if (exportForReviewTaskSettings.OverwriteExisting)
                {
                    Task.ReportMessage(StringResources.ExportForExternalReviewTask_Name,
                                       string.Format(StringResources.ExportForExternalReviewTask_ExportFileOverwritten, bilingualReviewDocumentPath),
                                       MessageLevel.Warning);
                }
                else
                {
                    Task.ReportMessage(StringResources.ExportForExternalReviewTask_Name,
                                       string.Format(StringResources.ExportForExternalReviewTask_ExportFileAlreadyExists, bilingualReviewDocumentPath),
                                       MessageLevel.Error);

                    // nothing to do left
                    return;
                }
            }

            // The reader is only added when every check above passed, which is what FileComplete
            // relies on to find it.
            var garletorXliffConvertorSettings = GetGarletorXliffConvertorSettings(exportForReviewTaskSettings, bilingualReviewDocumentPath);
            multiFileConverter.AddBilingualProcessor(new FileReaderProcessor(garletorXliffConvertorSettings, executingTaskFile));
        }

        private static GarletorXliffConvertorSettings GetGarletorXliffConvertorSettings(
            ExportForReviewTaskSettings exportForReviewSettings,
            string exportFilePath)
        {
            // Comments are always extracted. The table layout is cast from the settings value to
            // LayoutType.TableType, and each match colour is turned into an ARGB integer, so every
            // colour setting must have a value.
            return new GarletorXliffConvertorSettings
                                                {
                                                    ExtractComments = true,
                                                    TableLayoutType = (LayoutType.TableType)exportForReviewSettings.TableLayoutType,
                                                    OutputFilePath = exportFilePath,

                                                    PerfectMatchColor = exportForReviewSettings.PerfectMatchColor.Value.ToArgb(),
                                                    ContextMatchColor = exportForReviewSettings.ContextMatchColor.Value.ToArgb(),
                                                    ExactMatchColor = exportForReviewSettings.ExactMatchColor.Value.ToArgb(),
                                                    FuzzyMatchColor = exportForReviewSettings.FuzzyMatchColor.Value.ToArgb(),
                                                    NoMatchColor = exportForReviewSettings.NoMatchColor.Value.ToArgb()
                                                };
        }

        /// <summary>
        /// Returns null after reporting an error when the folder can't be created. An empty
        /// Location setting falls back to the default external review folder.
        /// </summary>
        private string GetExportFolder(IExecutingTaskFile executingTaskFile, ExportForReviewTaskSettings exportForReviewTaskSettings)
        {
            string exportRootFolder = (string)exportForReviewTaskSettings.Location;

            if (string.IsNullOrEmpty(exportRootFolder))
            {
                exportRootFolder = ExportForReviewTaskSettings.GetDefaultExternalReviewFolder(executingTaskFile);
            }

            // Example: root "Reviews", language "de-DE" and project folder "Docs" combine to
            // "Reviews/de-DE/Docs" in the platform's path form.
            string result = _directoryWrapper.Combine(exportRootFolder, executingTaskFile.LocalizableFile.Language.IsoAbbreviation);
            result = _directoryWrapper.Combine(result, executingTaskFile.LocalizableFile.FolderInProject);

            try
            {
                if (!_directoryWrapper.Exists(result))
                {
                    _directoryWrapper.CreateDirectory(result);
                }
            }
            catch (Exception e)
            {
                Task.ReportMessage(StringResources.ExportForExternalReviewTask_Name,
                                    string.Format(StringResources.ExportForExternalReviewTask_ErrorCreatingExportFolder, e.Message, result),
                                   MessageLevel.Error, e);
                return null;
            }

            return result;
        }

        private string GetBilingualReviewDocumentPath(IExecutingTaskFile executingTaskFile, string exportFolder, ExportForReviewTaskSettings settings)
        {
            var exportedFileName = executingTaskFile.LocalizableFile.CurrentFilename;
            // Example: prefix "Review_" and current name "Manual.docx.sdlxliff" give
            // "Review_Manual.docx" followed by the review file extension. The name must contain
            // ".sdlxliff", otherwise Substring receives -1 and throws.
            var bilingualReviewFile = String.Format("{0}{1}{2}",
                                                    settings.FileNamePrefix.Value,
                                                    exportedFileName.Substring(0, exportedFileName.LastIndexOf(".sdlxliff")),
                                                    ExportForReviewTaskSettings.ExternalReviewFileTypeExtension);

            return _directoryWrapper.Combine(exportFolder, bilingualReviewFile);
        }

        public override FileContentProcessingResult FileComplete(IExecutingTaskFile executingTaskFile, IMultiFileConverter multiFileConverter)
        {
            // The reader is null when ConfigureConverter returned early, and then no warning is
            // given.
            var fileReader = GetFileReader(executingTaskFile, multiFileConverter);

            if (fileReader != null && fileReader.TranslatedSegmentCount == 0)
            {
                var message = string.Format(StringResources.ExporttWarning_NoTranslation, executingTaskFile.LocalFilePath);
                executingTaskFile.ReportMessage(StringResources.ExportForExternalReviewTask_Name, message, MessageLevel.Warning);
            }

            return new FileContentProcessingResult(false);
        }

        /// <summary>
        /// Picks the first FileReaderProcessor whose TaskFileGuid equals the translatable file's
        /// Guid.
        /// </summary>
        private FileReader GetFileReader(IExecutingTaskFile executingTaskFile, IMultiFileConverter multiFileConverter)
        {
            return multiFileConverter.GetBilingualProcessors()
                                     .OfType<FileReaderProcessor>()
                                     .FirstOrDefault(fileProcessor => fileProcessor.TaskFileGuid.Equals(executingTaskFile.TranslatableFile.Guid));
        }

        /// <summary>
        /// Parses the file with a separate converter and an IdentifyMergedSegmentsProcessor built
        /// from the language file's path.
        /// </summary>
        private void ParseForMergedParagraphSegments(IExecutingTaskFile executingTaskFile)
        {
            IdentifyMergedSegmentsProcessor processor = new IdentifyMergedSegmentsProcessor(executingTaskFile.LanguageFile.LocalFilePath);
            var converter = executingTaskFile.ProjectFile.Project.FileTypeConfiguration.FilterManager.GetConverter(executingTaskFile.LocalFilePath, null);
            converter.AddBilingualProcessor(processor);

            try
            {
                converter.Parse();
            }
            catch (AutomaticTaskException e)
            {
                // An AutomaticTaskException is reported only as a warning and any other exception
                // as an error; neither stops the export.
                executingTaskFile.ReportMessage(StringResources.ExportForExternalReviewTask_Name, e.Message, MessageLevel.Warning);
            }
            catch (Exception ex)
            {
                executingTaskFile.ReportMessage(StringResources.ExportForExternalReviewTask_Name, ex.Message, MessageLevel.Error);
            }
            finally
            {
                // The first extractor's bilingual parser is disposed and that extractor is
                // removed, even when parsing failed.
                converter.Extractors.First().BilingualParser.Dispose();
                converter.RemoveExtractor(converter.Extractors.First());
            }
        }

        /// <summary>
        /// Adds the Guid of the task file to FileReader so that FileComplete can find the reader
        /// made for a given file.
        /// </summary>
        internal class FileReaderProcessor : FileReader
        {
            #region Properties
            public Guid TaskFileGuid { get; private set; }
            #endregion

            #region Constructor
            public FileReaderProcessor(GarletorXliffConvertorSettings settings, IExecutingTaskFile executingTaskFile)
                : base(settings)
            {
                // Falls back to Guid.Empty when the task file has no translatable file.
                TaskFileGuid = executingTaskFile.TranslatableFile != null ? executingTaskFile.TranslatableFile.Guid : Guid.Empty;
            }
            #endregion
        }
    }
}
