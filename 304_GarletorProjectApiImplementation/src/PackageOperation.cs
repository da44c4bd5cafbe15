using System;
using System.Linq;
using Garletor.FileTypeSupport.Framework.IntegrationApi;

namespace Garletor.ProjectApi.Implementation
{
    /// <summary>
    /// What the creation and the import of project and return packages have in common: the
    /// operation's record in the project file (its package, tasks, files, status and messages),
    /// and a run that goes from in progress to completed, failed or cancelled.
    /// </summary>
    public abstract class PackageOperation : IPackageOperation, IPackageOperationMessageReporter
    {
        private readonly Xml.PackageOperation _xml;
        private string _currentOperationDescription;
        private bool _cancelRequested;

        internal PackageOperation(Project project, Xml.PackageOperation xml)
        {
            ProjectImpl = project;
            _xml = xml;
            if (_xml.Result == null)
            {
                _xml.Result = new Xml.ExecutionResult { Guid = Guid.NewGuid() };
            }
        }

        public event PackageOperationStatusChangedEventHandler StatusChanged;

        /// <summary>
        /// The project the operation belongs to; an import has none until it has made or found it.
        /// </summary>
        internal Project ProjectImpl { get; set; }

        internal Xml.PackageOperation XmlOperation
        {
            get { return _xml; }
        }

        public Guid Id
        {
            get { return _xml.Guid; }
        }

        public Guid PackageId
        {
            get { return _xml.PackageGuid; }
        }

        public string Name
        {
            get { return _xml.PackageName; }
        }

        public string Comment
        {
            get { return _xml.Comment; }
        }

        public PackageStatus Status
        {
            get
            {
                PackageStatus status;
                return Enum.TryParse(_xml.Status.ToString(), out status) ? status : PackageStatus.Invalid;
            }
        }

        public string CurrentOperationDescription
        {
            get { return _currentOperationDescription; }
        }

        public int PercentComplete
        {
            get { return _xml.PercentComplete; }
        }

        public IExecutionResult Result
        {
            get { return new ExecutionResult(_xml.Result); }
        }

        public IProject Project
        {
            get { return ProjectImpl; }
        }

        public ITaskFile[] Files
        {
            get
            {
                return ProjectImpl == null ? new ITaskFile[0]
                    : _xml.Files.Select(f => ProjectImpl.FindTaskFile(f.TaskFileGuid)).Where(f => f != null).ToArray();
            }
        }

        public IManualTask[] Tasks
        {
            get
            {
                return ProjectImpl == null ? new IManualTask[0]
                    : ProjectImpl.ManualTasks.Where(t => _xml.Tasks.Any(r => r.TaskGuid == t.Id.ToGuidArray()[0])).ToArray();
            }
        }

        /// <summary>
        /// Whether the package file the operation made or read is still where it was.
        /// </summary>
        public abstract bool PackageExists { get; }

        /// <summary>
        /// Runs the operation to its end: when it returns, the status is completed, failed or
        /// cancelled, and the messages of a failure are in <see cref="Result"/>.
        /// </summary>
        public void Start()
        {
            if (Status != PackageStatus.NotStarted && Status != PackageStatus.Scheduled)
            {
                return;
            }
            SetStatus(Xml.PackageStatus.InProgress);
            try
            {
                Execute();
                SetPercentComplete(100);
                SetStatus(_cancelRequested ? Xml.PackageStatus.Cancelled : Xml.PackageStatus.Completed);
            }
            catch (Exception exception)
            {
                ReportMessage(Name, exception.Message, MessageLevel.Error, exception);
                _xml.ErrorMessage = exception.Message;
                SetStatus(Xml.PackageStatus.Failed);
            }
            finally
            {
                OnFinished();
            }
        }

        /// <summary>
        /// Asks a running operation to stop at its next file; one not started yet is cancelled
        /// at once.
        /// </summary>
        public void Cancel()
        {
            _cancelRequested = true;
            if (Status == PackageStatus.NotStarted || Status == PackageStatus.Scheduled)
            {
                SetStatus(Xml.PackageStatus.Cancelled);
            }
            else if (Status == PackageStatus.InProgress)
            {
                SetStatus(Xml.PackageStatus.Cancelling);
            }
        }

        /// <summary>
        /// The work of the operation; it stops early when <see cref="CancelRequested"/> is set.
        /// </summary>
        protected abstract void Execute();

        /// <summary>
        /// Called when the run has ended, whatever its outcome: writes the operation's record.
        /// </summary>
        protected virtual void OnFinished()
        {
        }

        protected bool CancelRequested
        {
            get { return _cancelRequested; }
        }

        protected void SetPercentComplete(int percentComplete)
        {
            _xml.PercentComplete = percentComplete;
        }

        /// <summary>
        /// Tells the listeners how far the operation has come and what it does now.
        /// </summary>
        protected void ReportProgress(int percentComplete, string description)
        {
            _xml.PercentComplete = percentComplete;
            ReportCurrentOperation(description);
        }

        private void SetStatus(Xml.PackageStatus status)
        {
            _xml.Status = status;
            PackageOperationStatusChangedEventHandler handler = StatusChanged;
            if (handler != null)
            {
                handler(this, Status);
            }
        }

        #region IPackageOperationMessageReporter

        public void ReportMessage(string source, string message, MessageLevel level)
        {
            ReportMessage(source, message, level, (Exception)null);
        }

        public void ReportMessage(string source, string message, MessageLevel level, Exception exception)
        {
            new ExecutionResult(_xml.Result).ReportMessage(source, message, level, exception);
        }

        public void ReportMessage(string source, string message, MessageLevel level, IProjectFile projectFile)
        {
            ReportMessage(source, message, level, null, projectFile);
        }

        public void ReportMessage(string source, string message, MessageLevel level, Exception exception, IProjectFile projectFile)
        {
            ReportMessage(projectFile == null ? source : source + " (" + projectFile + ")", message, level, exception);
        }

        public void ReportMessage(string source, string message, MessageLevel level, ITranslatableFile translatableFile, IMessageLocation fromLocation, IMessageLocation uptoLocation)
        {
            ReportMessage(source, message, level, null, translatableFile);
        }

        public void ReportCurrentOperation(string currentOperationDescription)
        {
            _currentOperationDescription = currentOperationDescription;
            PackageOperationStatusChangedEventHandler handler = StatusChanged;
            if (handler != null)
            {
                handler(this, Status);
            }
        }

        #endregion

        public override string ToString()
        {
            return Name;
        }
    }
}
