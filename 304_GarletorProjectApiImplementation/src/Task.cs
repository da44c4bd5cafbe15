using System;
using System.Collections.Generic;
using Garletor.ProjectApi.Implementation.Xml;
using System.IO;
using Garletor.Core.Globalization;

namespace Garletor.ProjectApi.Implementation
{
    /// <summary>
    /// Represents a task in GARLETOR MideLix in a <see cref="Project">project</see>.
    /// </summary>
    public class Task : AbstractProjectItem, ITask
    {
        #region Fields (3)

        /// <summary>
        /// The report and parameter lists are built on first access. After that they are kept in
        /// step with the XML by hand: Add methods update both.
        /// </summary>
        private Xml.Task _xmlTask;
        private List<Report> _lazyReports;
        private List<TaskParameter> _lazyTaskParameters;

        #endregion Fields

        #region Constructors (1)

        internal Task(Project project, Xml.Task xmlTask)
            : base(project)
        {
            this._xmlTask = xmlTask;
        }

        #endregion Constructors

        #region Properties (12)

        /// <summary>
        /// Gets an identifier which identifies the task.
        /// </summary>
        /// <value>An identifier which identifies the task.</value>
        public TaskId Id
        {
            get { return new TaskId(_xmlTask.Guid); }
        }

        /// <summary>
        /// Gets the task template which was used to create to task.
        /// </summary>
        /// <value>The task template which was used to create the task.</value>
        /// <remarks>
        /// <see cref="TaskTemplate"/> 
        /// </remarks>
        public ITaskTemplate TaskTemplate
        {
            get
            { 
                return ProjectImpl.WorkflowImpl.GetTaskTemplate(_xmlTask.TaskTemplateGuid); 
            }
        }

        /// <summary>
        /// Gets the report for the specific language. If no report exists for the language then null is returned.
        /// </summary>
        /// <param name="language">The language to get the report for.</param>
        /// <returns>The report for the language specified, or null if no report has been defined.</returns>
        public IReport GetReport(Language language)
        {
            foreach (IReport report in ReportsList)
            {
                if (language.Equals(report.Language))
                {
                    return report;
                }
            }
            return null;
        }

        /// <summary>
        /// Retrieves all reports defined for the task.
        /// </summary>
        /// <returns>A list of reports defined for the task.</returns>
        /// <remarks>
        /// <see cref="IProject.GetReports()"/>
        /// </remarks>
        public IReport[] Reports
        {
            get { return ReportsList.ToArray(); }
        }

        /// <summary>
        /// Gets the current status of the task.
        /// </summary>
        /// <value>The current status of the task, <see cref="TaskStatus"/></value>
        public TaskStatus Status
        {
            // The status is mapped by enum member name, so every value of Xml.TaskStatus must have
            // a member of the same name in TaskStatus, or Enum.Parse throws ArgumentException.
            get { return (TaskStatus)Enum.Parse(typeof(TaskStatus), _xmlTask.Status.ToString()); }
        }

        /// <summary>
        /// Gets a value which represents the percent of completion 0 - 100
        /// </summary>
        /// <value>A <see cref="System.Byte">byte</see> representing a value between 0 - 100.</value>
        /// <remarks>
        /// A value of 255 represents 'N/A'.
        /// </remarks>
        public byte PercentComplete
        {
            // The cast keeps only the low 8 bits. Values 0 to 100 are percentages, and 255 means
            // N/A.
            get { return (byte)_xmlTask.PercentComplete; }
        }

        /// <summary>
        /// Gets the error message of the task.
        /// </summary>
        /// <value>The error message of the task,.</value>
        public string ErrorMessage
        {
            get { return _xmlTask.Result; }
        }

        /// <summary>
        /// Gets the files configured for the task.
        /// </summary>
        /// <returns>The files configured for the task, or an empty array.</returns>
        /// <remarks>
        /// This contains both reference and translatable files. To get a list of only translatable files, use <see cref="TranslatableFiles">TranslatableFiles</see>.
        /// </remarks>
        public ITaskFile[] Files
        {
            get { 
                List<ITaskFile> taskFiles = new List<ITaskFile>();
                Xml.ProjectFile xmlProjectFile; 
                foreach (Xml.TaskFile xmlTaskFile in _xmlTask.Files)
                {
                    // Auxiliary files are left out. Lookup results are used without a null check,
                    // so a task file that points to a missing project file makes this throw.
                    xmlProjectFile = ProjectImpl.GetXmlProjectFile(xmlTaskFile.ProjectFileGuid);
                    if (xmlProjectFile.Role!=Xml.FileRole.Auxiliary)
                        taskFiles.Add(Factory.CreateTaskFile(this,xmlTaskFile));
                }
                return taskFiles.ToArray();
            }
        }

        /// <summary>
        /// Unlike Files, this includes every task file, Auxiliary ones too.
        /// </summary>
        internal ExecutingTaskFile[] GetExecutingTaskFiles(ExecutingAutomaticTask executingAutomaticTask)
        {
            List<ExecutingTaskFile> taskFiles = new List<ExecutingTaskFile>();
            foreach (Xml.TaskFile xmlTaskFile in _xmlTask.Files)
            {
                taskFiles.Add(Factory.CreateExecutingTaskFile(ProjectImpl, executingAutomaticTask, Factory.CreateTaskFile(this, xmlTaskFile)));
            }
            return taskFiles.ToArray();
        }

        /// <summary>
        /// Gets the translatable files configured for the task.
        /// </summary>
        /// <value>A collection of all files marked as translatable for the task.</value>
        /// <remarks>
        /// This does not include non-translatable files which are reference files.
        /// </remarks>
        public ITaskFile[] TranslatableFiles
        {
            get { 
                List<ITaskFile> taskFiles = new List<ITaskFile>();
                Xml.ProjectFile xmlProjectFile; 
                foreach (Xml.TaskFile xmlTaskFile in _xmlTask.Files)
                {
                    xmlProjectFile = ProjectImpl.GetXmlProjectFile(xmlTaskFile.ProjectFileGuid);
                    // Only the Translatable role is returned; Reference and Auxiliary files are
                    // excluded.
                    if (xmlProjectFile.Role==Xml.FileRole.Translatable)
                        taskFiles.Add(Factory.CreateTaskFile(this, xmlTaskFile));
                }
            return taskFiles.ToArray();
            }
        }
        #endregion Properties

        #region Methods (13)

        protected virtual void OnStatusChanged()
        {
            if (StatusChanged != null)
            {
                StatusChanged(this, Status);
            }
        }

        public event TaskStatusChangedEventHandler StatusChanged;

       /// <summary>
        /// Refreshes the status of the task.
        /// </summary>
        /// <remarks>
        /// Call this method if you cannot subscribe to the task's <see cref="StatusChanged">StatusChanged</see> event and you instead need to poll the task for its status.
        /// </remarks>
        public void RefreshStatus()
        {
        }

        /// <summary>
        /// Adds a file which will be translatable to the task.
        /// </summary>
        /// <param name="projectFile">The project file to add.</param>
        public ITaskFile AddTranslatableFile(ITranslatableFile projectFile)
        {
            return AddFile(projectFile, FilePurpose.Translatable);
        }

        /// <summary>
        /// Adds a file to the task.
        /// </summary>
        /// <remarks>
        /// <para>
        /// Files can only be added if the task has not already been assigned or started. If the task is already assigned or started
        /// a ProjectApiException exception is thrown.
        /// </para>
        /// </remarks>
        /// <param name="file">The file to add.</param>
        /// <param name="purpose">Specifies the file's purpose. <see cref="FilePurpose">FilePurpose</see> for more information.</param>
        /// <returns>A file object representing the file and its purpose.</returns>
        public ITaskFile AddFile(IProjectFile file, FilePurpose purpose)
        {
            // Files can be added only while the task is in a state that IsTaskStarted reports as
            // not started; any other known status throws.
            if (IsTaskStarted(Status))
            {
                // cannot add files if task has already been started or assigned
                throw new ProjectApiException(string.Format("Task Status is '{0}'. You cannot add files if the task has already been started or assigned.", Status.ToString()));
            }
            LanguageFile languageFile = file as LanguageFile;
            if (languageFile == null)
            {
                throw new ProjectApiException("A task can only contain project files implementing ILanguageFile.");
            }

            Xml.TaskFile xmlTaskFile = new Xml.TaskFile();
            xmlTaskFile.Completed = false;
            
            // The purpose is mapped by name, so FilePurpose and Xml.TaskFilePurpose must keep
            // their member names in step.
            xmlTaskFile.Purpose =
                (Xml.TaskFilePurpose)Enum.Parse(typeof (Xml.TaskFilePurpose), purpose.ToString());
            xmlTaskFile.ProjectFileGuid = languageFile.XmlProjectFile.Guid;
            xmlTaskFile.LanguageFileGuid = languageFile.XmlLanguageFile.Guid;
            _xmlTask.Files.Add(xmlTaskFile);
            return Factory.CreateTaskFile(this, xmlTaskFile);
        }

        /// <summary>
        /// Cancels the task and sets its status to "cancelled".
        /// </summary>
        /// <param name="comment">A comment about why the task is being cancelled.</param>
        public virtual void Cancel(string comment)
        {
            // Only the XML status is changed. StatusChanged is not raised, and the comment is not
            // stored.
            _xmlTask.Status = Xml.TaskStatus.Cancelled;
        }

        /// <summary>
        /// Gets the user who created the task.
        /// </summary>
        /// <value>The user who created the task.</value>
        public IUser CreatedBy
        {
            get
            {
                return this.Server.GetUserById(_xmlTask.CreatedBy);
            }
        }

        /// <summary>
        /// Gets the date and time the task was created.
        /// </summary>
        /// <value>The date and time the task was created.</value>
        public DateTime CreatedAt
        {
            get
            {
                // CreatedAt is kept in UTC, as SetStarted and SetCompleted show, and is converted
                // to local time only when read.
                return _xmlTask.CreatedAt.ToLocalTime();
            }
        }

        /// <summary>
        /// Removes the task from the project.
        /// </summary>
        public virtual void RemoveFromProject()
        {
        }

        /// <summary>
        /// Adds a parameter to the task.
        /// </summary>
        /// <param name="name">Name of the parameter.</param>
        /// <param name="value">Value of the parameter.</param>
        /// <returns>The added parameter.</returns>
        /// <remarks>
        /// Parameters are used for passing tool-specific settings. Think of task parameters as macros.
        /// <para>If the parameter already exists an ProjectApiException exception is thrown.</para>
        /// </remarks>
        /// <example>
        /// Below is an example of how to get a AddTransTask task's parameter ("HowToHandleRepetitions") value:
        /// <code lang="C#">
        ///   string taskType = myTask.TaskTemplate.TaskType;
        ///   if (taskType == DefaultAutomaticTaskTypes.AddTranslationProviderTaskId)
        ///   {
        ///      CustomValueFileHandling handleType = (CustomValueFileHandling)myTask.GetParameter(ParameterNames.HowToHandleRepetitions).Value;
        ///   }
        /// </code>
        /// </example>
        public ITaskParameter AddParameter(string name, object value)
        {
            // Duplicate names are checked against the XML list with an exact, case-sensitive
            // match.
            foreach (Xml.TaskParameter xmlParameter in _xmlTask.Parameters)
            {
                if (xmlParameter.Name == name)
                {
                    throw new ProjectApiException(
                        string.Format(ErrorMessages.Task_ParameterAlreadyExists, name));
                }
            }

            Xml.TaskParameter param = new Xml.TaskParameter();
            param.Name = name;
            param.Value = value;
            // The cached list is built before the XML changes, so the new parameter is listed once.
            List<TaskParameter> taskParameters = TaskParameterList;
            _xmlTask.Parameters.Add(param);
            TaskParameter taskParameter = Factory.CreateTaskParameter(this, param);
            taskParameters.Add(taskParameter);
            return taskParameter;
        }

        /// <summary>
        /// Gets a specific parameter.
        /// </summary>
        /// <param name="name">The name of the task parameter.</param>
        /// <returns>The task parameter matching the given name, or null if no matching name was found.</returns>
        public ITaskParameter GetParameter(string name)
        {
            foreach (TaskParameter taskParameter in TaskParameterList)
            {
                if (taskParameter.Name == name)
                {
                    return taskParameter;
                }
            }
            return null;
        }

        /// <summary>
        /// Removes a task parameter from the task.
        /// </summary>
        /// <param name="name">Name of the task parameter to remove.</param>
        public void RemoveParameter(string name)
        {
            foreach (TaskParameter taskParameter in TaskParameterList)
            {
                if (taskParameter.Name == name)
                {
                    // Both the cached list and the XML parameter are removed.
                    // Breaking out right after Remove avoids changing the list while it is being
                    // enumerated.
                    _xmlTask.Parameters.Remove(_xmlTask.Parameters.Find(xmlParameter => xmlParameter.Name == name));
                    TaskParameterList.Remove(taskParameter);
                    break;
                }
            }
        }

        /// <summary>
        /// Gets all task parameters for the task.
        /// </summary>
        /// <value>A collection with the files.</value>
        public ITaskParameter[] Parameters
        {
            get { return TaskParameterList.ToArray(); }
        }

        #endregion Methods

        internal Xml.Task XmlTask
        {
            get { return _xmlTask; }
        }

        /// <summary>
        /// Invalid and Created count as not started. Every other known status counts as started.
        /// Any status not listed throws ProjectApiException.
        /// </summary>
        internal static bool IsTaskStarted(TaskStatus taskStatus)
        {
            switch (taskStatus)
            {
                case TaskStatus.Invalid:
                case TaskStatus.Created:
                    return false;
                case TaskStatus.Assigned:
                case TaskStatus.Started:
                case TaskStatus.Processing:
                case TaskStatus.Failed:
                case TaskStatus.Completed:
                case TaskStatus.Cancelled:
                case TaskStatus.Cancelling:
                case TaskStatus.PartiallyCompleted:
                    return true;
                default:
                    throw new ProjectApiException("Invalid status value: " + taskStatus.ToString());

            }
        }

        internal List<Report> ReportsList
        {
            get
            {
                if (_lazyReports == null)
                {
                    _lazyReports = new List<Report>();
                    for (int i = 0; i < _xmlTask.Reports.Count; i++)
                    {
                        _lazyReports.Add(Factory.CreateReport(this, _xmlTask.Reports[i]));
                    }
                }
                return _lazyReports;
            }
        }

        /// <summary>
        /// If a report already exists for the language, it is overwritten in place. Otherwise the
        /// reports folder is created if needed, and a new report file path is chosen.
        /// </summary>
        internal Report AddReport(Language language, string comment, string reportXml)
        {
            Report report = (Report) GetReport(language);
            if (report != null)
            {
                try
                {
                    report.SetReportXml(reportXml);
                }
                catch (Exception e)
                {
                    throw new ProjectApiException(ErrorMessages.Report_ErrorUpdatingReport, e);
                }
                return report;
            }

            if (!Directory.Exists(ProjectImpl.GetProjectReportsDirectory()))
            {
                try
                {
                    Directory.CreateDirectory(ProjectImpl.GetProjectReportsDirectory());
                }
                catch (Exception e)
                {
                    throw new ProjectApiException(ErrorMessages.Report_ErrorCreatingReportFolder, e);
                }
            }

            Xml.TaskReport taskReport = new Xml.TaskReport();
            taskReport.AssignNewGuid();
            taskReport.Language = language.Lcid;
            taskReport.Comment = comment;
            string reportPath = ProjectImpl.GetNextReportFilePath(this.TaskTemplate.Name, language);
            taskReport.PhysicalPath = ProjectImpl.MakeRelativePath(reportPath);
            report = Factory.CreateReport(this, taskReport);
            try
            {
                report.SetReportXml(reportXml);
            }
            catch (Exception e)
            {
                throw new ProjectApiException(ErrorMessages.Report_ErrorCreatingReport, e);
            }

            // The report is added to the XML only after its content was written, so a failed write
            // leaves no entry behind.
            XmlTask.Reports.Add(taskReport);
            // If the cache has not been built yet, it is not created here. When it is built later,
            // it is read from the XML and will include this report.
            if (_lazyReports != null)
            {
                _lazyReports.Add(report);
            }
            return report;
        }

        /// <summary>
        /// Works the same way as AddReport, but takes the report content from a file instead of an
        /// XML string.
        /// </summary>
        internal Report AddReportFile(Language language, string comment, string reportXmlFile)
        {
            Report report = (Report)GetReport(language);
            if (report != null)
            {
                try
                {
                    report.SetReportFile(reportXmlFile);
                }
                catch (Exception e)
                {
                    throw new ProjectApiException(ErrorMessages.Report_ErrorUpdatingReport, e);
                }
                return report;
            }

            if (!Directory.Exists(ProjectImpl.GetProjectReportsDirectory()))
            {
                try
                {
                    Directory.CreateDirectory(ProjectImpl.GetProjectReportsDirectory());
                }
                catch (Exception e)
                {
                    throw new ProjectApiException(ErrorMessages.Report_ErrorCreatingReportFolder, e);
                }
            }

            Xml.TaskReport taskReport = new Xml.TaskReport();
            taskReport.AssignNewGuid();
            taskReport.Language = language.Lcid;
            taskReport.Comment = comment;
            string reportPath = ProjectImpl.GetNextReportFilePath(this.TaskTemplate.Name, language);
            taskReport.PhysicalPath = ProjectImpl.MakeRelativePath(reportPath);
            report = Factory.CreateReport(this, taskReport);
            try
            {
                report.SetReportFile(reportXmlFile);
            }
            catch (Exception e)
            {
                throw new ProjectApiException(ErrorMessages.Report_ErrorCreatingReport, e);
            }

            XmlTask.Reports.Add(taskReport);
            if (_lazyReports != null)
            {
                _lazyReports.Add(report);
            }
            return report;
        }

        /// <summary>
        /// Clears any earlier error and stamps the start time in UTC. The Specified flag must be
        /// set for the time to be written out.
        /// </summary>
        internal void SetStarted()
        {
            XmlTask.Result = "";
            XmlTask.Status = Xml.TaskStatus.Started;
            XmlTask.StartedAtSpecified = true;
            XmlTask.StartedAt = DateTime.UtcNow;
            OnStatusChanged();
        }

        internal void SetPercentComplete(byte percentCompleted)
        {
            _xmlTask.PercentComplete = percentCompleted;
            OnStatusChanged();
        }

        internal void SetFailed(string errorMessage)
        {
            _xmlTask.Result = errorMessage;
            _xmlTask.Status = Xml.TaskStatus.Failed;
            OnStatusChanged();
        }

        internal void SetCompleted()
        {
            _xmlTask.Result = "";
            _xmlTask.Status = Xml.TaskStatus.Completed;
            _xmlTask.CompletedAtSpecified = true;
            _xmlTask.CompletedAt = DateTime.UtcNow;
            OnStatusChanged();
        }

        internal void SetPartiallyCompleted(string errorMessage)
        {
            _xmlTask.Result = errorMessage;
            _xmlTask.Status = Xml.TaskStatus.PartiallyCompleted;
            OnStatusChanged();
        }

        internal void SetCancelling()
        {
            XmlTask.Result = "";
            XmlTask.Status = Xml.TaskStatus.Cancelling;
            OnStatusChanged();
        }

        internal void SetCancelled()
        {
            XmlTask.Result = "";
            XmlTask.Status = Xml.TaskStatus.Cancelled;
            OnStatusChanged();
        }

        /// <summary>
        /// Does not raise StatusChanged, unlike the other status setters.
        /// </summary>
        internal void ResetTaskStatus()
        {
            XmlTask.Result = "";
            XmlTask.Status = Garletor.ProjectApi.Implementation.Xml.TaskStatus.Created;
        }

        internal void ResetTaskFilesStatus()
        {
            foreach (ITaskFile taskFile in Files)
            {
                TaskFile tf = (TaskFile) taskFile;
                tf.SetErrorMessage(null);
            }
        }

        /// <summary>
        /// Replaces all task files. Files produced by the previous task take priority. If it
        /// produced none, its input files are carried forward.
        /// </summary>
        internal void TransferTaskFiles(ExecutingAutomaticTask previousTask)
        {
            _xmlTask.Files.Clear();
            if (previousTask.NewTaskFiles.Count > 0)
            {
                foreach (IProjectFile file in previousTask.NewTaskFiles.Keys)
                {
                    ProjectFile pf = (ProjectFile) file;
                    FilePurpose fp = previousTask.NewTaskFiles[file];
                    Xml.TaskFile taskFile = new Xml.TaskFile();
                    taskFile.Completed = false;
                    taskFile.Purpose = (Xml.TaskFilePurpose)Enum.Parse(typeof(Xml.TaskFilePurpose), fp.ToString());
                    taskFile.ProjectFileGuid = pf.XmlProjectFile.Guid;
                    taskFile.LanguageFileGuid = pf.XmlLanguageFile.Guid;
                    _xmlTask.Files.Add(taskFile);
                }
            }
            else
            {
                foreach (IExecutingTaskFile file in previousTask.Files)
                {
                    ExecutingTaskFile executingTaskFile = (ExecutingTaskFile) file;
                    ProjectFile pf = (ProjectFile) executingTaskFile.ProjectFile;
                    FilePurpose fp = executingTaskFile.Purpose;
                    // Reference files are always carried over with the reference purpose:
                    if (pf.XmlProjectFile.Role == Xml.FileRole.Reference)
                    {
                        fp = FilePurpose.Reference;
                    }
                    Xml.TaskFile taskFile = new Xml.TaskFile();
                    taskFile.Completed = false;
                    taskFile.Purpose = (Xml.TaskFilePurpose)Enum.Parse(typeof(Xml.TaskFilePurpose), fp.ToString());
                    taskFile.ProjectFileGuid = pf.XmlProjectFile.Guid;
                    taskFile.LanguageFileGuid = pf.XmlLanguageFile.Guid;
                    _xmlTask.Files.Add(taskFile);
                }
            }
        }

        internal List<TaskParameter> TaskParameterList
        {
            get
            {
                // The lock covers only building the list. Callers that read or change the returned
                // list afterwards do so without holding it.
                lock (this)
                {
                    if (_lazyTaskParameters == null)
                    {
                        _lazyTaskParameters = new List<TaskParameter>();
                        foreach (Xml.TaskParameter xmlparam in _xmlTask.Parameters)
                        {
                            _lazyTaskParameters.Add(Factory.CreateTaskParameter(this, xmlparam));
                        }
                    }
                }
                return _lazyTaskParameters;
            }
        }
    }
}
