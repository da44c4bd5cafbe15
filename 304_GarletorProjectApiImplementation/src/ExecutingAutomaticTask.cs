using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace Garletor.ProjectApi.Implementation
{
    /// <summary>
    /// One step of an automatic task while it runs: the template being run, the files it runs on,
    /// the reports it makes and the files it hands on to the next step.
    /// </summary>
    public class ExecutingAutomaticTask : IExecutingAutomaticTask
    {
        private readonly AutomaticTask _task;
        private readonly ITaskTemplate _template;
        private readonly ExecutingTaskFile[] _files;
        private readonly bool _forceProcessing;
        private readonly List<KeyValuePair<IProjectFile, FilePurpose>> _followUpFiles = new List<KeyValuePair<IProjectFile, FilePurpose>>();
        private readonly object _lock = new object();
        private LanguageObjectsCache _objectsCache;
        private string _workingFolder;

        internal ExecutingAutomaticTask(AutomaticTask task, ITaskTemplate template, IEnumerable<TaskFile> files, bool forceProcessing)
        {
            _task = task;
            _template = template;
            _forceProcessing = forceProcessing;
            _files = files.Select(f => new ExecutingTaskFile(this, f)).ToArray();
            TransferInputFilesToFollowUpTask = true;
        }

        public TaskId Id
        {
            get { return _task.Id; }
        }

        public string Name
        {
            get { return _task.Name; }
        }

        /// <summary>
        /// The template of this step.
        /// </summary>
        public ITaskTemplate[] TaskTemplates
        {
            get { return new[] { _template }; }
        }

        public IExecutingTaskFile[] Files
        {
            get { return _files; }
        }

        internal ExecutingTaskFile[] ExecutingFiles
        {
            get { return _files; }
        }

        public IProject Project
        {
            get { return _task.ProjectImpl; }
        }

        public bool TransferInputFilesToFollowUpTask { get; set; }

        public bool ForceProcessing
        {
            get { return _forceProcessing; }
        }

        /// <summary>
        /// A folder of this run for the files the task writes on its way; it goes when the task
        /// is done.
        /// </summary>
        public string WorkingFolder
        {
            get
            {
                lock (_lock)
                {
                    if (_workingFolder == null)
                    {
                        _workingFolder = Path.Combine(Path.Combine(Path.GetTempPath(), "Garletor.ProjectApi.Tasks"), Guid.NewGuid().ToString());
                        Directory.CreateDirectory(_workingFolder);
                    }
                    return _workingFolder;
                }
            }
        }

        public ILanguageObjectsCache ObjectsCache
        {
            get
            {
                lock (_lock)
                {
                    return _objectsCache ?? (_objectsCache = new LanguageObjectsCache());
                }
            }
        }

        /// <summary>
        /// The files the step handed on to the next one, with their purpose.
        /// </summary>
        internal IList<KeyValuePair<IProjectFile, FilePurpose>> FollowUpFiles
        {
            get { return _followUpFiles; }
        }

        public IReport CreateReport(ITaskTemplate taskTemplate, string name, string description, string data)
        {
            return CreateReport(taskTemplate, name, description, data, null);
        }

        public IReport CreateReport(ITaskTemplate taskTemplate, string name, string description, string data, ILanguageDirection languageDirection)
        {
            lock (_lock)
            {
                return _task.ProjectImpl.AddReport(_task, taskTemplate ?? _template, name, description, data, languageDirection);
            }
        }

        public void AddFollowUpTaskFile(IProjectFile projectFile, FilePurpose filePurpose)
        {
            lock (_lock)
            {
                _followUpFiles.Add(new KeyValuePair<IProjectFile, FilePurpose>(projectFile, filePurpose));
            }
        }

        public void ReportMessage(string source, string message, MessageLevel level)
        {
            ReportMessage(source, message, level, null);
        }

        public void ReportMessage(string source, string message, MessageLevel level, Exception exception)
        {
            ReportMessage(_task.XmlTask.Result, source, message, level, exception);
        }

        /// <summary>
        /// Keeps the message with the task or the file it is about, and tells the task's listeners.
        /// </summary>
        internal void ReportMessage(Xml.ExecutionResult target, string source, string message, MessageLevel level, Exception exception)
        {
            IExecutionMessage executionMessage;
            lock (_lock)
            {
                ExecutionResult result = new ExecutionResult(target);
                result.ReportMessage(source, message, level, exception);
                executionMessage = result.Messages[result.Messages.Count - 1];
            }
            _task.OnMessageReported(executionMessage);
        }

        /// <summary>
        /// Lets go of the language objects and the working folder.
        /// </summary>
        internal void Close()
        {
            lock (_lock)
            {
                if (_objectsCache != null)
                {
                    _objectsCache.Dispose();
                    _objectsCache = null;
                }
                if (_workingFolder != null && Directory.Exists(_workingFolder))
                {
                    Directory.Delete(_workingFolder, true);
                }
                _workingFolder = null;
            }
        }
    }
}
