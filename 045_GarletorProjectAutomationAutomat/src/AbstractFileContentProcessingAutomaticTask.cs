namespace Garletor.ProjectAutomation.AutomaticTasks
{
    using System;
    using System.Collections.Generic;
    using Garletor.Core.LanguageProcessing.Tokenization;
    using Garletor.FileTypeSupport.Framework.IntegrationApi;
    using ProjectApi;
    using ProjectApi.AutomaticTasks;
    using ProjectApi.TaskImplementation;
    using Core;

    /// <summary>
    /// The base of the automation API's tasks that work on the content of each file, on the project API's content
    /// task base (which segments a file that is not segmented yet): the task adds its processors to the converter of
    /// each file, given the file as the automation's <see cref="ProjectFile"/>; it reads its settings from the
    /// project's, counts words with the tokenizer of the file's language and adds its reports to the task. The files
    /// stay as they are.
    /// </summary>
    public abstract class AbstractFileContentProcessingAutomaticTask : AbstractContentProcessorTaskImplementation
    {
        private readonly Dictionary<Guid, ExecutingAutomaticTaskFile> _files = new Dictionary<Guid, ExecutingAutomaticTaskFile>();

        /// <summary>
        /// The id of the task that runs.
        /// </summary>
        protected TaskId TaskId
        {
            get { return Task.Id; }
        }

        /// <summary>
        /// The project the task runs on.
        /// </summary>
        protected ProjectApi.IProject Project
        {
            get { return ProjectFactory.CreateProject(Task.Project); }
        }

        public override void InitializeTask(IExecutingAutomaticTask task)
        {
            base.InitializeTask(task);
            _files.Clear();
            OnInitializeTask();
        }

        /// <summary>
        /// Called when the task starts, before any file; a task reads its settings here.
        /// </summary>
        protected virtual void OnInitializeTask()
        {
        }

        public override void ConfigureConverter(IExecutingTaskFile executingTaskFile, IMultiFileConverter multiFileConverter)
        {
            base.ConfigureConverter(executingTaskFile, multiFileConverter);
            CheckCancel();
            ExecutingAutomaticTaskFile file = new ExecutingAutomaticTaskFile(executingTaskFile);
            ProjectFile projectFile = file.ProjectFile;
            _files[projectFile.Id] = file;
            ConfigureConverter(projectFile, multiFileConverter);
        }

        /// <summary>
        /// Adds the task's processors to the converter of the file.
        /// </summary>
        protected abstract void ConfigureConverter(ProjectFile projectFile, IMultiFileConverter multiFileConverter);

        /// <summary>
        /// The task reads the files and leaves them as they are.
        /// </summary>
        public override FileContentProcessingResult FileComplete(IExecutingTaskFile executingTaskFile, IMultiFileConverter multiFileConverter)
        {
            return new FileContentProcessingResult(false);
        }

        /// <summary>
        /// Called after the task ran on all its files; the files it was given are let go.
        /// </summary>
        public override void TaskComplete()
        {
            base.TaskComplete();
            _files.Clear();
        }

        /// <summary>
        /// A settings group of the project's settings.
        /// </summary>
        protected T GetSetting<T>() where T : Garletor.Core.Settings.ISettingsGroup, new()
        {
            return Task.Project.Settings.GetSettingsGroup<T>();
        }

        /// <summary>
        /// The tokenizer that counts the words of the file, for its language.
        /// </summary>
        protected Tokenizer GetWordCounter(ProjectFile projectFile)
        {
            ExecutingAutomaticTaskFile file;
            if (!_files.TryGetValue(projectFile.Id, out file))
            {
                throw new ArgumentException("The file is not one the task runs on: " + projectFile.Name, "projectFile");
            }
            return GetTokenizer(file.Implementation);
        }

        /// <summary>
        /// Adds a report to the task, as the report of the task's step with the given template id.
        /// </summary>
        protected IReport CreateReport(string name, string description, string data, string taskTemplateId)
        {
            return new ExecutingAutomaticTask(Task).CreateReport(name, description, data, taskTemplateId);
        }
    }
}
