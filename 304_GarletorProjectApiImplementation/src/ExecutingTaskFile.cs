/*
 * Stands for one TaskFile inside a running step. Identity, purpose, result, state and completion
 * are passed through to that TaskFile. LocalFilePath is its own copy, starting from the project
 * file's path. Messages go to the owning ExecutingAutomaticTask with this file's XML result as
 * their target, so they are stored with the file while the task's listeners are told.
 */
using System;
using Garletor.FileTypeSupport.Framework.IntegrationApi;

namespace Garletor.ProjectApi.Implementation
{
    /// <summary>
    /// A file of an automatic task while the task runs on it: the task's implementation reads the
    /// file from <see cref="LocalFilePath"/> (and may point it at a file it wrote), reports its
    /// messages here, and completes the file when done.
    /// </summary>
    public class ExecutingTaskFile : IExecutingTaskFile
    {
        private readonly ExecutingAutomaticTask _task;
        private readonly TaskFile _taskFile;
        private string _localFilePath;

        internal ExecutingTaskFile(ExecutingAutomaticTask task, TaskFile taskFile)
        {
            _task = task;
            _taskFile = taskFile;
            IProjectFile projectFile = taskFile.ProjectFile;
            // With no project file the path starts as null. Setting LocalFilePath later changes
            // only this object, not the project file's path.
            _localFilePath = projectFile == null ? null : projectFile.LocalFilePath;
        }

        internal TaskFile TaskFile
        {
            get { return _taskFile; }
        }

        public Guid Id
        {
            get { return _taskFile.Id; }
        }

        public IProjectFile ProjectFile
        {
            get { return _taskFile.ProjectFile; }
        }

        public Guid ProjectFileId
        {
            get { return _taskFile.ProjectFileId; }
        }

        public FilePurpose Purpose
        {
            get { return _taskFile.Purpose; }
        }

        public ITaskFile ParentTaskFile
        {
            get { return _taskFile.ParentTaskFile; }
        }

        public IExecutingAutomaticTask Task
        {
            get { return _task; }
        }

        /// <summary>
        /// The explicit interface member returns the same object as Task, typed as ITaskBase.
        /// </summary>
        ITaskBase ITaskFile.Task
        {
            get { return _task; }
        }

        public string LocalFilePath
        {
            get { return _localFilePath; }
            // Takes any value, null included, without a check.
            set { _localFilePath = value; }
        }

        public ILanguageFile LanguageFile
        {
            // These three casts give null when there is no project file or when it is not of that
            // kind.
            get { return ProjectFile as ILanguageFile; }
        }

        public ILocalizableFile LocalizableFile
        {
            get { return ProjectFile as ILocalizableFile; }
        }

        public ITranslatableFile TranslatableFile
        {
            get { return ProjectFile as ITranslatableFile; }
        }

        public bool IsComplete
        {
            get { return _taskFile.IsComplete; }
        }

        public IExecutionResult Result
        {
            get { return _taskFile.Result; }
        }

        public bool IsFailed
        {
            get { return _taskFile.IsFailed; }
        }

        /// <summary>
        /// Completes the wrapped TaskFile. IsComplete and IsFailed read their state back from it.
        /// </summary>
        public void Complete()
        {
            _taskFile.Complete();
        }

        public void ReportMessage(string source, string message, MessageLevel level)
        {
            ReportMessage(source, message, level, null);
        }

        public void ReportMessage(string source, string message, MessageLevel level, Exception exception)
        {
            // Targets the file's own XML result instead of the task's. The task adds the message
            // under its lock and then raises it to its listeners.
            _task.ReportMessage(_taskFile.XmlTaskFile.Result, source, message, level, exception);
        }

        /// <summary>
        /// The locations in the file are not kept with the message.
        /// </summary>
        public void ReportMessage(string source, string message, MessageLevel level, IMessageLocation fromLocation, IMessageLocation uptoLocation)
        {
            // Goes on as a message with no exception.
            ReportMessage(source, message, level, null);
        }

        public override string ToString()
        {
            // Null when the file had no project file and no path was set.
            return _localFilePath;
        }
    }
}
