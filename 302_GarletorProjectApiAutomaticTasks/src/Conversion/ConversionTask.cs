/*
 * Converts a project's translatable files into bilingual files, one task file at a time.
 * ProcessFile skips task files with no translatable file and files that belong to a merged file.
 * For the rest it gets a converter from GetConvert, which reads either one local path or all child
 * paths of a merged file and picks a code page through GetCodePage.
 * GetFilenameWithDefaultExtension names the output. If the detected source or target language is
 * certain and does not match the project, an error is reported instead of parsing. Cancellation is
 * thrown as CancelException from the progress handler and swallowed here.
 */
using System;
using System.IO;
using System.Text;
using Microsoft.Extensions.Logging;
using Garletor.FileTypeSupport.Framework.IntegrationApi;
using Garletor.FileTypeSupport.Framework.NativeApi;
using Garletor.ProjectApi.Implementation;
using Garletor.ProjectApi.TaskImplementation;

namespace Garletor.ProjectApi.AutomaticTasks.Conversion
{
    /// <summary>
    /// Provides core functionality for a conversion automatic task.
    /// </summary>
    /// <remarks>
    /// <para>
    /// <see cref="ConversionTask"/> extends the <see cref="AbstractFileLevelAutomaticTaskImplementation"/>
    /// abstract class that is a base for all file level tasks, whose files are processed one after another.
    /// </para>
    /// </remarks>
    internal class ConversionTask : AbstractFileLevelAutomaticTaskImplementation
    {
        private readonly ILogger _log;

        public ConversionTask(ILoggerFactory loggerFactory) : base(true)
        {
            _log = loggerFactory.CreateLogger<ConversionTask>();
        }

        #region IAutomaticTask implementation
        /// <summary>
        /// Converts one file - it can be a translatable file as well as a merged translatable file (multiple translatable files are converted into one single bilingual file).
        /// </summary>
        /// <param name="executingTaskFile">Instance of executing task file.</param>
        protected override void ProcessFile(IExecutingTaskFile executingTaskFile)
        {
            try
            {
                // Returns the path to the current Task file being processed.
                _log.LogInformation("ProcessFile: " + executingTaskFile.LocalFilePath);

                // Task files without a translatable file have nothing to convert, so they are
                // marked complete and left unchanged.
                if (executingTaskFile.TranslatableFile == null)
                {
                    executingTaskFile.Complete();
                    return;
                }

                // Only files outside a merge are converted. When the merged file itself is
                // processed, GetConvert gathers its children from ChildFiles.
                if (ShouldProcessTranslatableFile(executingTaskFile))
                {
                    _log.LogInformation("ProcessFile: getting filter manager");
                    var manager = executingTaskFile.ProjectFile.Project.FileTypeConfiguration.FilterManager;

                    // Computed before the converter is built, because the converter receives this
                    // path as its output.
                    string bilingualOutputFilePath = GetFilenameWithDefaultExtension(manager.DefaultBilingualFileTypeDefinition, executingTaskFile.LocalFilePath);

                    _log.LogInformation("ProcessFile: getting converter");
                    var convert = GetConvert(executingTaskFile, manager, bilingualOutputFilePath);

                    // The progress callback is also the cancellation point: the CancelException
                    // thrown here is caught further down and ends the file quietly. The reported
                    // percentage combines this file's progress with its number out of TotalFiles.
                    convert.Progress += (sender, e) =>
                    {
                        if (CancelRequested)
                        {
                            throw new CancelException();
                        }

                        OnFileProgress(executingTaskFile, new TaskProgressEventArgs(CalculateTotalPercentProgress(e.FilePercentComplete, e.FileNumber, e.TotalFiles)));
                    };

                    _log.LogInformation("ProcessFile: checking source language");
                    // The check applies only when detection is certain, so a null or less certain
                    // detection lets the file through. On a mismatch the error is filed under the
                    // first task template's name, and the file is completed without conversion.
                    if (convert.DetectedSourceLanguage != null && convert.DetectedSourceLanguage.Second == DetectionLevel.Certain &&
                        !convert.DetectedSourceLanguage.First.Equals(executingTaskFile.ProjectFile.Project.SourceLanguage))
                    {
                        // Reports a message that will be included in the report file.
                        executingTaskFile.ReportMessage(ExecutingAutomaticTask.TaskTemplates[0].Name,
                            string.Format(StringResources.Error_DifferentSourceLanguage, convert.DetectedSourceLanguage.First.CultureInfo.DisplayName),
                            MessageLevel.Error);

                        executingTaskFile.Complete();
                        return;
                    }

                    _log.LogInformation("ProcessFile: checking target language");
                    // Array.IndexOf compares with Equals, so the file is rejected when no project
                    // target language equals the detected one.
                    if (convert.DetectedTargetLanguage != null && convert.DetectedTargetLanguage.Second == DetectionLevel.Certain &&
                        Array.IndexOf(executingTaskFile.ProjectFile.Project.TargetLanguages, convert.DetectedTargetLanguage.First) == -1)
                    {
                        // Reports a message that will be included in the report file.
                        executingTaskFile.ReportMessage(ExecutingAutomaticTask.TaskTemplates[0].Name,
                            string.Format(StringResources.Error_DifferentTargetLanguage, convert.DetectedTargetLanguage.First.CultureInfo.DisplayName),
                            MessageLevel.Error);

                        executingTaskFile.Complete();
                        return;
                    }

                    FileTypeSupportUtil.ResolveLanguages(convert, executingTaskFile.ProjectFile.Project.SourceLanguage, null);

                    // The path is switched to the bilingual output only after both checks pass, so
                    // rejected files keep their original path.
                    executingTaskFile.LocalFilePath = bilingualOutputFilePath;

                    // Starts the conversion process where the result is a bilingual file:
                    _log.LogInformation("ProcessFile: converting file");
                    convert.Parse();
                }

                _log.LogInformation("ProcessFile: completed");
            }
            catch (CancelException)
            {
            }
            catch (Exception ex)
            {
                // Every other failure, including an unknown encoding name in GetCodePage, is
                // logged with its stack trace and rethrown to the caller.
                _log.LogError(ex.Message + "\r\n" + ex.StackTrace);
                throw;
            }
        }
        #endregion

        /// <summary>
        /// A set MergedFile means the file is part of a merge and is not converted on its own.
        /// </summary>
        private static bool ShouldProcessTranslatableFile(IExecutingTaskFile executingTaskFile)
        {
            return executingTaskFile.TranslatableFile.MergedFile == null;
        }

        /// <summary>
        /// A merged translatable file feeds all its child paths, in ChildFiles order, into one
        /// bilingual output; any other file feeds its single local path.
        /// </summary>
        private IMultiFileConverter GetConvert(IExecutingTaskFile executingTaskFile, IFileTypeManager manager, string bilingualOutputFilePath)
        {
            string[] sourceFilePaths;
            if (IsMergedTranslatableFile(executingTaskFile))
            {
                var localFilePaths = new System.Collections.Generic.List<string>();
                var mergedTranslatableFile = (IMergedTranslatableFile)executingTaskFile.TranslatableFile;
                foreach (var childFile in mergedTranslatableFile.ChildFiles)
                {
                    localFilePaths.Add(childFile.LocalFilePath);
                }
                sourceFilePaths = localFilePaths.ToArray();
            }
            else
            {
                sourceFilePaths = new[] { executingTaskFile.LocalFilePath };
            }

            var project = executingTaskFile.ProjectFile.Project;
            // The settings are put on the manager first, because the converter is then requested
            // from that same manager.
            manager.SettingsBundle = executingTaskFile.LanguageFile.Project.Settings;
            var codePage = GetCodePage(executingTaskFile.TranslatableFile.FilterDefinition.FileTypeInformation);
            return manager.GetConverterToDefaultBilingual(sourceFilePaths, bilingualOutputFilePath, project.SourceLanguage.CultureInfo, codePage, null);
        }

        /// <summary>
        /// Without the "DetectedEncoding" metadata key, the code page falls back to
        /// Constants.DefaultFileEncoding. A name that Encoding.GetEncoding does not know throws
        /// ArgumentException.
        /// </summary>
        private static Garletor.Core.Globalization.Codepage GetCodePage(IMetaDataContainer metaDataContainer)
        {
            if (!metaDataContainer.MetaDataContainsKey("DetectedEncoding"))
            {
                return new Core.Globalization.Codepage(Constants.DefaultFileEncoding);
            }

            var encodingString = metaDataContainer.GetMetaData("DetectedEncoding");
            var encoding = Encoding.GetEncoding(encodingString);
            return new Core.Globalization.Codepage(encoding);
        }

        /// <summary>
        /// If the extension is "abc", it becomes ".abc". Then "doc.txt" becomes "doc.txt.abc",
        /// while "doc.ABC" is returned unchanged because the comparison ignores case.
        /// </summary>
        private static string GetFilenameWithDefaultExtension(FileTypeSupport.Framework.IntegrationApi.IFileTypeDefinition definition, string suggestedFilePath)
        {
            string extension = definition.FileTypeInformation.DefaultFileExtension;
            if (!extension.StartsWith("."))
            {
                extension = "." + extension;
            }
            if (!Path.GetExtension(suggestedFilePath).Equals(extension, StringComparison.InvariantCultureIgnoreCase))
            {
                suggestedFilePath += extension;
            }
            return suggestedFilePath;
        }
    }
}
