using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Garletor.FileTypeSupport.Framework.IntegrationApi;
using Garletor.FileTypeSupport.Framework.NativeApi;
using Garletor.ProjectApi.TaskImplementation;

namespace Garletor.ProjectApi.Implementation
{
    /// <summary>
    /// Runs an automatic task of a project: each of its task templates in turn, on the files the
    /// step before handed on. A template's implementation works on the files as a whole
    /// (<see cref="ISimpleTaskImplementation"/>, file-level tasks), on the content of each file
    /// through a converter of the project's file type manager
    /// (<see cref="IContentProcessingTaskImplementation"/>), or is a task of the first kind
    /// (<see cref="IAutomaticTaskImplementation"/>). Errors are kept as messages of the task and
    /// its files; the task ends completed, partially completed, failed or cancelled.
    /// </summary>
    public class AutomaticTaskExecuter
    {
        private const string FileIndexSharedObjectId = "FileIndexId";

        private readonly AutomaticTask _task;

        public AutomaticTaskExecuter(IAutomaticTask task)
        {
            Util.CheckArgumentNotNull("task", task);
            _task = (AutomaticTask)task;
        }

        public void Execute()
        {
            _task.SetStatus(TaskStatus.Started);
            List<string> templateIds = _task.XmlTask.TaskTemplateIds;
            List<TaskFile> files = _task.TaskFiles.ToList();
            int step = 0;
            try
            {
                foreach (string templateId in templateIds)
                {
                    AutomaticTaskTemplate template = _task.ProjectImpl.WorkflowImpl.GetTaskTemplateById(templateId) as AutomaticTaskTemplate;
                    if (template == null)
                    {
                        throw new ProjectApiException(string.Format(ErrorMessages.AutomaticTaskExecuter_UnknownTaskTemplate, templateId));
                    }
                    ExecutingAutomaticTask executingTask = new ExecutingAutomaticTask(_task, template, files, false);
                    try
                    {
                        int firstPercent = step * 100 / templateIds.Count;
                        RunStep(template, executingTask, percent => SetPercentComplete(firstPercent + percent / templateIds.Count));
                    }
                    finally
                    {
                        executingTask.Close();
                    }
                    files = FollowUpFiles(executingTask, files);
                    step++;
                }
            }
            catch (CancelException)
            {
                _task.SetStatus(TaskStatus.Cancelled);
                return;
            }
            catch (Exception exception)
            {
                new ExecutingAutomaticTask(_task, null, new TaskFile[0], false).ReportMessage(_task.Name, exception.Message, MessageLevel.Error, exception);
                _task.SetStatus(TaskStatus.Failed);
                return;
            }
            _task.SetStatus(FinalStatus());
        }

        private void RunStep(AutomaticTaskTemplate template, ExecutingAutomaticTask executingTask, Action<int> progress)
        {
            object implementation = template.CreateImplementation();
            try
            {
                IAutomaticTaskImplementation firstKindTask = implementation as IAutomaticTaskImplementation;
                IAbstractTaskImplementation abstractTask = implementation as IAbstractTaskImplementation;
                if (abstractTask == null)
                {
                    if (firstKindTask == null)
                    {
                        throw new ProjectApiException(string.Format(ErrorMessages.AutomaticTaskExecuter_TypeIsNoIAutomaticTaskImplementation,
                            implementation == null ? template.Id : implementation.GetType().FullName, template.Name));
                    }
                    firstKindTask.Execute(executingTask);
                    return;
                }
                abstractTask.InitializeTask(executingTask);
                ISimpleTaskImplementation simpleTask = abstractTask as ISimpleTaskImplementation;
                IContentProcessingTaskImplementation contentTask = abstractTask as IContentProcessingTaskImplementation;
                if (simpleTask != null)
                {
                    simpleTask.Progress += (sender, e) => progress(e.PercentComplete);
                    simpleTask.Execute();
                }
                else if (contentTask != null)
                {
                    ExecutingTaskFile[] files = executingTask.ExecutingFiles;
                    for (int i = 0; i < files.Length; i++)
                    {
                        ProcessContent(contentTask, executingTask, files[i], i, template);
                        progress((i + 1) * 100 / files.Length);
                    }
                }
                else if (firstKindTask != null)
                {
                    firstKindTask.Execute(executingTask);
                }
                else
                {
                    throw new ProjectApiException(string.Format(ErrorMessages.AutomaticTaskExecuter_TypeIsNoIAutomaticTaskImplementation,
                        implementation.GetType().FullName, template.Name));
                }
                abstractTask.TaskComplete();
            }
            catch (CancelException)
            {
                IAbstractTaskImplementation abstractTask = implementation as IAbstractTaskImplementation;
                if (abstractTask != null)
                {
                    abstractTask.Cancel(true);
                }
                throw;
            }
        }

        /// <summary>
        /// Opens the file through the project's file type manager, lets the task put its processors
        /// on the converter and runs it; the file the converter wrote becomes the file's new version
        /// where the task says so. A file that fails reports its error and the others go on. The converter carries the
        /// file's place among the task's files (shared object "FileIndexId"), by which tasks keep what they collect
        /// of each file.
        /// </summary>
        private void ProcessContent(IContentProcessingTaskImplementation contentTask, ExecutingAutomaticTask executingTask, ExecutingTaskFile file, int fileIndex, ITaskTemplate template)
        {
            if (!contentTask.ShouldProcessFile(file))
            {
                file.Complete();
                return;
            }
            try
            {
                IFileTypeManager manager = _task.ProjectImpl.FileTypeConfiguration.FilterManager;
                if (manager == null)
                {
                    throw new ProjectApiException(ErrorMessages.AutomaticTaskExecuter_NoFileTypeManager);
                }
                // The file types read their settings from the project's.
                manager.SettingsBundle = _task.ProjectImpl.Settings;
                ILanguageFile languageFile = file.LanguageFile;
                string outputFolder = Path.Combine(executingTask.WorkingFolder, file.Id.ToString());
                Directory.CreateDirectory(outputFolder);
                string outputPath = Path.Combine(outputFolder, Path.GetFileName(file.LocalFilePath));
                // The converter writes a bilingual document, named with the bilingual file type's extension.
                string bilingualExtension = "." + manager.DefaultBilingualFileTypeDefinition.FileTypeInformation.DefaultFileExtension.TrimStart('.');
                if (!outputPath.EndsWith(bilingualExtension, StringComparison.OrdinalIgnoreCase))
                {
                    outputPath += bilingualExtension;
                }
                EventHandler<MessageEventArgs> messageHandler = (sender, e) => file.ReportMessage(e.Origin, e.Message, ToMessageLevel(e.Level), e.FromLocation, e.UptoLocation);
                IMultiFileConverter converter = manager.GetConverterToDefaultBilingual(new[] { file.LocalFilePath }, outputPath,
                    languageFile == null || languageFile.IsSource ? null : languageFile.Language, null, messageHandler);
                // A native file (a target file's latest version can be the generated one) names no source language of its own.
                FileTypeSupportUtil.ResolveLanguages(converter, _task.ProjectImpl.SourceLanguage, null);
                converter.SharedObjects.PublishSharedObject(FileIndexSharedObjectId, fileIndex, IdConflictResolution.OverwriteOldWithNew);
                contentTask.ConfigureConverter(file, converter);
                converter.Parse();
                FileContentProcessingResult result = contentTask.FileComplete(file, converter);
                if (result != null && result.UploadFile && languageFile != null && File.Exists(outputPath))
                {
                    languageFile.UploadNewVersion(outputPath, template.Name);
                }
            }
            catch (CancelException)
            {
                throw;
            }
            catch (Exception exception)
            {
                file.ReportMessage(template.Name, exception.Message, MessageLevel.Error, exception);
            }
            file.Complete();
        }

        /// <summary>
        /// The files the next step runs on: the files of this step that did not fail in it (unless it said otherwise) and
        /// those it handed on, which join the task and its output files.
        /// </summary>
        private List<TaskFile> FollowUpFiles(ExecutingAutomaticTask executingTask, List<TaskFile> files)
        {
            List<TaskFile> next = executingTask.TransferInputFilesToFollowUpTask ? files.Where(f => !f.IsFailed).ToList() : new List<TaskFile>();
            foreach (KeyValuePair<IProjectFile, FilePurpose> followUp in executingTask.FollowUpFiles)
            {
                TaskFile taskFile = next.FirstOrDefault(f => f.ProjectFileId == followUp.Key.Guid)
                    ?? _task.TaskFiles.FirstOrDefault(f => f.ProjectFileId == followUp.Key.Guid)
                    ?? _task.AddFile(followUp.Key, followUp.Value);
                if (!next.Contains(taskFile))
                {
                    next.Add(taskFile);
                }
                if (!_task.XmlTask.OutputFiles.Any(o => o.LanguageFileGuid == followUp.Key.Guid))
                {
                    _task.XmlTask.OutputFiles.Add(new Xml.OutputFile { LanguageFileGuid = followUp.Key.Guid, Purpose = TaskFilePurposes.ToXml(followUp.Value) });
                }
            }
            return next;
        }

        private TaskStatus FinalStatus()
        {
            if (new ExecutionResult(_task.XmlTask.Result).HasErrors)
            {
                return TaskStatus.Failed;
            }
            TaskFile[] files = _task.TaskFiles.ToArray();
            int failed = files.Count(f => f.IsFailed);
            if (failed == 0)
            {
                return TaskStatus.Completed;
            }
            return failed == files.Length ? TaskStatus.Failed : TaskStatus.PartiallyCompleted;
        }

        private void SetPercentComplete(int percentComplete)
        {
            _task.XmlTask.PercentComplete = Math.Max(0, Math.Min(100, percentComplete));
        }

        private static MessageLevel ToMessageLevel(ErrorLevel level)
        {
            switch (level)
            {
                case ErrorLevel.Error:
                    return MessageLevel.Error;
                case ErrorLevel.Warning:
                    return MessageLevel.Warning;
                default:
                    return MessageLevel.Information;
            }
        }
    }
}
