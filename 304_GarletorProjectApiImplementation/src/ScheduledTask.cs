/*
 * Wraps one task element of a project's XML and reads and writes straight through it, so every
 * change lands in the project's XML and is kept when the project is saved. Each read of Id,
 * Result, Files or TaskFiles builds new wrapper objects over the same XML elements, so two reads
 * give different objects over shared data. Status changes here go through SetStatus, which stamps
 * start and completion times and raises StatusChanged. OnMessageReported passes execution messages
 * on to MessageReported subscribers.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace Garletor.ProjectApi.Implementation
{
    /// <summary>
    /// What the automatic and manual tasks of a project have in common, kept in its XML.
    /// </summary>
    public abstract class ScheduledTask : IScheduledTask
    {
        private readonly Project _project;
        private readonly Xml.Task _xml;

        /// <summary>
        /// A task read without a result gets one here with a fresh guid, so Result has an element
        /// to wrap.
        /// </summary>
        internal ScheduledTask(Project project, Xml.Task xml)
        {
            _project = project;
            _xml = xml;
            if (_xml.Result == null)
            {
                _xml.Result = new Xml.ExecutionResult { Guid = Guid.NewGuid() };
            }
        }

        public event EventHandler StatusChanged;

        public event EventHandler<ExecutionMessageEventArgs> MessageReported;

        internal Project ProjectImpl
        {
            get { return _project; }
        }

        internal Xml.Task XmlTask
        {
            get { return _xml; }
        }

        public TaskId Id
        {
            get { return new TaskId(_xml.Guid); }
        }

        public string Name
        {
            get { return _xml.Name; }
        }

        public string Description
        {
            get { return _xml.Description; }
        }

        public string ExternalId
        {
            get { return _xml.ExternalId; }
        }

        public string Comment
        {
            get { return _xml.Comment; }
            set { _xml.Comment = value; }
        }

        public ITaskTemplate[] TaskTemplates
        {
            // Each id is looked up first among templates imported into the project, then in the
            // workflow. Ids found in neither are dropped, so the array can be shorter than the id
            // list.
            get { return _xml.TaskTemplateIds.Select(id => _project.Repository.GetImportedManualTaskTemplate(id) ?? _project.WorkflowImpl.GetTaskTemplateById(id)).Where(t => t != null).ToArray(); }
        }

        public TaskStatus Status
        {
            get { return EnumConvert.ConvertTaskStatus(_xml.Status); }
        }

        public int PercentComplete
        {
            get { return _xml.PercentComplete; }
        }

        /// <summary>
        /// Times are stored in UTC and returned in local time; DateTime.MinValue stands for a task
        /// that has not started.
        /// </summary>
        public DateTime StartedAt
        {
            get { return _xml.StartedAtSpecified ? _xml.StartedAt.ToLocalTime() : DateTime.MinValue; }
        }

        public IUser CreatedBy
        {
            get { return _xml.CreatedBy == null ? null : _project.GetUser(_xml.CreatedBy); }
        }

        /// <summary>
        /// No specified flag is checked, so a missing creation time converts the default DateTime.
        /// </summary>
        public DateTime CreatedAt
        {
            get { return _xml.CreatedAt.ToLocalTime(); }
        }

        public DateTime CompletedAt
        {
            get { return _xml.CompletedAtSpecified ? _xml.CompletedAt.ToLocalTime() : DateTime.MinValue; }
        }

        public IExecutionResult Result
        {
            get { return new ExecutionResult(_xml.Result); }
        }

        public ITaskFile[] Files
        {
            get { return TaskFiles.Cast<ITaskFile>().ToArray(); }
        }

        internal IEnumerable<TaskFile> TaskFiles
        {
            // Built anew on each enumeration, and each TaskFile writes into the same XML element
            // as any other over it.
            get { return _xml.Files.Select(f => new TaskFile(this, f)); }
        }

        public ITaskFile[] TranslatableFiles
        {
            get { return Files.Where(f => f.Purpose == FilePurpose.Translatable).ToArray(); }
        }

        /// <summary>
        /// The files the task made, with the purpose they are handed on with.
        /// </summary>
        public IEnumerable<KeyValuePair<IProjectFile, FilePurpose>> OutputFiles
        {
            get
            {
                // Output files whose language file the project can't find are left out.
                return _xml.OutputFiles
                    .Select(o => new KeyValuePair<IProjectFile, FilePurpose>(_project.GetProjectFile(o.LanguageFileGuid), TaskFilePurposes.ToApi(o.Purpose)))
                    .Where(p => p.Key != null);
            }
        }

        /// <summary>
        /// The language directions of the task's files.
        /// </summary>
        public ITaskLanguageDirection[] LanguageDirections
        {
            get
            {
                // Files that aren't language files, or that have no direction, are skipped.
                // Directions shared by several files are grouped by guid so each appears once,
                // wrapped around its first occurrence; three files in two directions give two
                // entries.
                return Files.Select(f => f.ProjectFile as ILanguageFile)
                    .Where(f => f != null && f.LanguageDirection != null)
                    .Select(f => f.LanguageDirection)
                    .GroupBy(ld => ld.Guid)
                    .Select(g => (ITaskLanguageDirection)new TaskLanguageDirection(this, g.First()))
                    .ToArray();
            }
        }

        /// <summary>
        /// A task that has not run yet is set aside as cancelled.
        /// </summary>
        public void Cancel()
        {
            SetStatus(TaskStatus.Cancelled);
        }

        public void SetStatus(TaskStatus status)
        {
            // Setting the current status again changes nothing and raises no event.
            if (_xml.Status == EnumConvert.ConvertTaskStatus(status))
            {
                return;
            }
            _xml.Status = EnumConvert.ConvertTaskStatus(status);
            // Stamped only the first time, so a task set to Started again later keeps its first
            // start time.
            if (status == TaskStatus.Started && !_xml.StartedAtSpecified)
            {
                _xml.StartedAt = DateTime.UtcNow;
                _xml.StartedAtSpecified = true;
            }
            // Each completion restamps CompletedAt and forces PercentComplete to 100. Moving away
            // from Completed leaves both as they were.
            if (status == TaskStatus.Completed)
            {
                _xml.CompletedAt = DateTime.UtcNow;
                _xml.CompletedAtSpecified = true;
                _xml.PercentComplete = 100;
            }
            // Copied to a local so a subscriber leaving between the check and the call can't make
            // it null.
            EventHandler handler = StatusChanged;
            if (handler != null)
            {
                handler(this, EventArgs.Empty);
            }
        }

        /// <summary>
        /// Adds a project file to the task.
        /// </summary>
        public TaskFile AddFile(IProjectFile projectFile, FilePurpose purpose)
        {
            // projectFile must be a LanguageFile, or the cast throws. The task file keeps both the
            // language file's guid and that of the project file it belongs to.
            Xml.TaskFile xml = new Xml.TaskFile
            {
                Guid = Guid.NewGuid(),
                LanguageFileGuid = projectFile.Guid,
                ProjectFileGuid = ((LanguageFile)projectFile).ProjectFileGuid,
                Purpose = TaskFilePurposes.ToXml(purpose)
            };
            // Added to the XML at once; nothing here stops the same project file from being added
            // twice.
            _xml.Files.Add(xml);
            return new TaskFile(this, xml);
        }

        internal void OnMessageReported(IExecutionMessage message)
        {
            EventHandler<ExecutionMessageEventArgs> handler = MessageReported;
            if (handler != null)
            {
                handler(this, new ExecutionMessageEventArgs(message));
            }
        }

        public override string ToString()
        {
            return Name;
        }
    }
}
