/*
 * A manual task reads and writes its XML record: users are kept as ids and resolved through the
 * project on each read, and times are kept in UTC and turned into local time when read. Assign
 * registers both users, stamps the time and comment, then moves the status to Assigned. Properties
 * taken from the task's manual template fall back to defaults when there is none.
 */
using System;
using System.Linq;

namespace Garletor.ProjectApi.Implementation
{
    /// <summary>
    /// A task of the project done by a person it is assigned to.
    /// </summary>
    public class ManualTask : ScheduledTask, IManualCollaborativeTask
    {
        private IProject _project;

        internal ManualTask(Project project, Xml.ManualTask xml) : base(project, xml)
        {
            _project = project;
        }

        private Xml.ManualTask XmlManualTask
        {
            get { return (Xml.ManualTask)XmlTask; }
        }

        public IUser AssignedTo
        {
            get { return XmlManualTask.AssignedTo == null ? null : ProjectImpl.GetUser(XmlManualTask.AssignedTo); }
        }

        public IUser AssignedBy
        {
            get { return XmlManualTask.AssignedBy == null ? null : ProjectImpl.GetUser(XmlManualTask.AssignedBy); }
        }

        public DateTime AssignedAt
        {
            // An unset assignment time reads as DateTime.MinValue.
            get { return XmlManualTask.AssignedAtSpecified ? XmlManualTask.AssignedAt.ToLocalTime() : DateTime.MinValue; }
        }

        public DateTime DueDate
        {
            // An unset due date reads as DateTime.MaxValue, meaning no due date.
            get { return XmlManualTask.DueDateSpecified ? XmlManualTask.DueDate.ToLocalTime() : DateTime.MaxValue; }
            set
            {
                XmlManualTask.DueDate = value.ToUniversalTime();
                // Writing DateTime.MaxValue clears the flag, so the getter returns MaxValue again
                // rather than the converted time stored in DueDate.
                XmlManualTask.DueDateSpecified = value != DateTime.MaxValue;
            }
        }

        public IManualTaskTemplate ManualTaskTemplate
        {
            // The first template that is a manual task template, or null.
            get { return TaskTemplates.OfType<IManualTaskTemplate>().FirstOrDefault(); }
        }

        public bool IsLocallyExecutable
        {
            // With no manual template, the task counts as locally executable.
            get { return ManualTaskTemplate == null || ManualTaskTemplate.IsLocallyExecutable; }
        }

        public WorkflowStage WorkflowStage
        {
            get { return ManualTaskTemplate == null ? WorkflowStage.Unknown : ManualTaskTemplate.WorkflowStage; }
        }

        IManualTaskFile[] IManualTask.Files
        {
            get { return TaskFiles.Cast<IManualTaskFile>().ToArray(); }
        }

        IManualTaskFile[] IManualTask.TranslatableFiles
        {
            // Only files whose purpose is Translatable are returned.
            get { return TaskFiles.Where(f => f.Purpose == FilePurpose.Translatable).Cast<IManualTaskFile>().ToArray(); }
        }

        public IProject Project
        {
            get { return _project; }
            set { _project = value; }
        }

        public void UpdateTaskStatus(TaskStatus newTaskStatus)
        {
            SetStatus(newTaskStatus);
        }

        public void Assign(IUser user, string comment)
        {
            // The assigner is the current user of the projects provider.
            Assign(ProjectImpl.ProjectsProvider.UserProvider.CurrentUser, user, comment);
        }

        public void Assign(IUser assignedBy, IUser assignedTo, string comment)
        {
            // Both users go into the project's repository before their ids are written to the
            // task.
            ProjectImpl.Repository.AddUser(assignedTo);
            ProjectImpl.Repository.AddUser(assignedBy);
            XmlManualTask.AssignedBy = assignedBy.UserId;
            XmlManualTask.AssignedTo = assignedTo.UserId;
            // Kept in UTC; AssignedAt converts it to local time on read.
            XmlManualTask.AssignedAt = DateTime.UtcNow;
            XmlManualTask.AssignedAtSpecified = true;
            Comment = comment;
            SetStatus(TaskStatus.Assigned);
        }

        IManualTaskFile ICollaborativeTask<IManualTaskFile>.AddFile(IProjectFile projectFile, FilePurpose purpose)
        {
            return AddFile(projectFile, purpose);
        }

        IManualTaskFile ICollaborativeTask<IManualTaskFile>.AddFile(IProjectFile projectFile, FilePurpose purpose, ITaskFile parentTaskFile)
        {
            TaskFile taskFile = AddFile(projectFile, purpose);
            // The file is added first, then its parent is linked; a null parent is stored as
            // Guid.Empty.
            taskFile.XmlTaskFile.ParentTaskFileGuid = parentTaskFile == null ? Guid.Empty : parentTaskFile.Id;
            return taskFile;
        }
    }
}
