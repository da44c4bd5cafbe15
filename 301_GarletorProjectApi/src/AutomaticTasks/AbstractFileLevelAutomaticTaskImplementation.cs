using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Garletor.ProjectApi.TaskImplementation;

namespace Garletor.ProjectApi.AutomaticTasks
{
    /// <summary>
    /// Base of the automatic tasks that work on each file of the task as a whole (scan, conversion,
    /// retrofit…) rather than on its content. The files are processed one after another, as the tasks share
    /// the state of their file types; each file that
    /// <see cref="ProcessFile"/> leaves unfinished is completed after it.
    /// </summary>
    public abstract class AbstractFileLevelAutomaticTaskImplementation : ISimpleTaskImplementation
    {
        private readonly bool _uploadFiles;
        private readonly Dictionary<IExecutingTaskFile, int> _filePercentages = new Dictionary<IExecutingTaskFile, int>();
        private volatile bool _cancelRequested;

        /// <param name="uploadFiles">Whether each file, once processed, goes back into the project
        /// through <see cref="UploadFile"/>.</param>
        protected AbstractFileLevelAutomaticTaskImplementation(bool uploadFiles)
        {
            _uploadFiles = uploadFiles;
        }

        public event EventHandler<TaskProgressEventArgs> Progress;

        /// <summary>
        /// The task this implementation runs for; set by <see cref="InitializeTask"/>.
        /// </summary>
        public IExecutingAutomaticTask ExecutingAutomaticTask { get; private set; }

        /// <summary>
        /// Set by <see cref="Cancel"/>; the tasks check it while they work.
        /// </summary>
        public bool CancelRequested
        {
            get { return _cancelRequested; }
        }

        public virtual void InitializeTask(IExecutingAutomaticTask task)
        {
            ExecutingAutomaticTask = task;
        }

        public void Execute()
        {
            IExecutingTaskFile[] files = ExecutingAutomaticTask.Files;
            lock (_filePercentages)
            {
                _filePercentages.Clear();
                foreach (IExecutingTaskFile file in files)
                {
                    _filePercentages[file] = 0;
                }
            }
            foreach (IExecutingTaskFile file in files)
            {
                if (_cancelRequested)
                {
                    throw new CancelException();
                }
                try
                {
                    ProcessFile(file);
                    if (_uploadFiles)
                    {
                        UploadFile(file);
                    }
                }
                catch (CancelException)
                {
                    throw;
                }
                catch (Exception exception)
                {
                    // The file fails and the others go on; the runner tells the task failed
                    // from the file's error.
                    file.ReportMessage(ExecutingAutomaticTask.Name, exception.Message, MessageLevel.Error, exception);
                }
                if (!file.IsComplete)
                {
                    file.Complete();
                }
                OnFileProgress(file, new TaskProgressEventArgs(100));
            }
        }

        /// <summary>
        /// Does the task's work on one file.
        /// </summary>
        protected abstract void ProcessFile(IExecutingTaskFile executingTaskFile);

        /// <summary>
        /// Puts the file the task left at the task file's local path (a conversion of it, say) into
        /// the project as the file's new version.
        /// </summary>
        protected virtual void UploadFile(IExecutingTaskFile executingTaskFile)
        {
            ILanguageFile languageFile = executingTaskFile.LanguageFile;
            string localFilePath = executingTaskFile.LocalFilePath;
            if (languageFile != null && !string.IsNullOrEmpty(localFilePath) && File.Exists(localFilePath)
                && !string.Equals(Path.GetFullPath(localFilePath), Path.GetFullPath(languageFile.LocalFilePath), StringComparison.Ordinal))
            {
                languageFile.UploadNewVersion(localFilePath, ExecutingAutomaticTask.Name);
            }
        }

        /// <summary>
        /// Tells how far the task got with the file; the task's progress is that of all its files.
        /// </summary>
        protected void OnFileProgress(IExecutingTaskFile executingTaskFile, TaskProgressEventArgs args)
        {
            int percentComplete;
            lock (_filePercentages)
            {
                _filePercentages[executingTaskFile] = args.PercentComplete;
                percentComplete = _filePercentages.Count == 0 ? args.PercentComplete : (int)_filePercentages.Values.Average();
            }
            EventHandler<TaskProgressEventArgs> handler = Progress;
            if (handler != null)
            {
                handler(this, new TaskProgressEventArgs(percentComplete, args.CurrentOperationDescription));
            }
        }

        /// <summary>
        /// How far the work on several files got, from how far it got with the one of the number given (counted
        /// from 1).
        /// </summary>
        protected static int CalculateTotalPercentProgress(int filePercentComplete, int fileNumber, int totalFiles)
        {
            return totalFiles <= 0 ? 100 : Math.Min(100, ((fileNumber - 1) * 100 + filePercentComplete) / totalFiles);
        }

        /// <summary>
        /// Whether the task file is a merged file, whose child files are read together.
        /// </summary>
        protected static bool IsMergedTranslatableFile(IExecutingTaskFile executingTaskFile)
        {
            return executingTaskFile.TranslatableFile is IMergedTranslatableFile;
        }

        public virtual void TaskComplete()
        {
        }

        public virtual void Cancel(bool doRollback)
        {
            _cancelRequested = true;
        }
    }
}
