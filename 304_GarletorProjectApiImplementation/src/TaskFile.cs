/*
 * Wraps one task-file record of the project file together with the scheduled task that owns it.
 * Most properties read the record directly. The project file and the parent task file are looked
 * up through the task's project by Guid. The constructor makes sure the record has a result, so
 * Result and IsFailed always have one to wrap.
 */
using System;

namespace Garletor.ProjectApi.Implementation
{
    /// <summary>
    /// A file of a task, with the purpose it has in the task.
    /// </summary>
    public class TaskFile : IManualTaskFile
    {
        private readonly ScheduledTask _task;
        private readonly Xml.TaskFile _xml;

        internal TaskFile(ScheduledTask task, Xml.TaskFile xml)
        {
            _task = task;
            _xml = xml;
            // A record read without a result gets an empty one with a fresh Guid, so Result and
            // IsFailed never wrap null.
            if (_xml.Result == null)
            {
                _xml.Result = new Xml.ExecutionResult { Guid = Guid.NewGuid() };
            }
        }

        internal Xml.TaskFile XmlTaskFile
        {
            get { return _xml; }
        }

        public Guid Id
        {
            get { return _xml.Guid; }
        }

        public IProjectFile ProjectFile
        {
            get { return _task.ProjectImpl.GetProjectFile(_xml.LanguageFileGuid); }
        }

        public Guid ProjectFileId
        {
            get { return _xml.LanguageFileGuid; }
        }

        public FilePurpose Purpose
        {
            // Only two purposes exist in the record. A file stored as Localize or WorkFile through
            // TaskFilePurposes.ToXml therefore reads back as Translatable.
            get { return TaskFilePurposes.ToApi(_xml.Purpose); }
        }

        public ITaskFile ParentTaskFile
        {
            // Guid.Empty means the file has no parent, so null is returned without a lookup.
            get { return _xml.ParentTaskFileGuid == Guid.Empty ? null : _task.ProjectImpl.FindTaskFile(_xml.ParentTaskFileGuid); }
        }

        public ITaskBase Task
        {
            get { return _task; }
        }

        public bool IsComplete
        {
            get { return _xml.Completed; }
        }

        public IExecutionResult Result
        {
            // Each call wraps the same result record in a new ExecutionResult.
            get { return new ExecutionResult(_xml.Result); }
        }

        public bool IsFailed
        {
            get { return new ExecutionResult(_xml.Result).HasErrors; }
        }

        public void Complete()
        {
            // This only sets the flag; nothing in this class clears it again.
            _xml.Completed = true;
        }
    }
}
