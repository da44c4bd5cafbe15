/*
 * Runs a file-assignment change as a job. The constructor captures the users, files, phase and due
 * date, and Execute passes them to the project's "SetFileAssignmentsOperation" in a single call.
 * The project is taken from the first file, so every file is treated as belonging to that project.
 */
using System;
using Garletor.Desktop.Platform.Services;
using Garletor.ProjectApi;

namespace Garletor.TranslationStudio.ProjectServerPlugin.Service
{
    class AssignUsersToPhaseJob : AbstractJobRequest
    {
        private readonly IUser[] _users;
        private readonly IProjectFile[] _files;
        private readonly IProject _project;
        private readonly string _phase;
        private readonly DateTime? _dueDate;

        public AssignUsersToPhaseJob(IUser[] users, DateTime? dueDate, IProjectFile[] files, string phase, string message) : base(message, true)
        {
            _users = users;
            // The due date is kept in UTC; a null date stays null.
            _dueDate = dueDate?.ToUniversalTime();
            _files = files;
            // Needs a non-empty files array; an empty one throws IndexOutOfRangeException here,
            // before the job runs.
            _project = _files[0].Project;
            _phase = phase;
        }

        public override void Execute(IJobExecutionContext context)
        {
            // The arguments go in a fixed order: phase, files, users, due date.
            var operationResult = _project.ExecuteOperation(
              "SetFileAssignmentsOperation", new object[] { _phase, _files, _users, _dueDate });

            // A failed result throws only when its Result is an Exception; otherwise Execute
            // returns normally.
            if (!operationResult.IsSuccesful)
            {
                var exception = operationResult.Result as Exception;

                if (exception != null)
                {
                    throw exception;
                }
            }
        }
    }
}
