/*
 * Presents one assignment record from a published file's server-state settings, converting its
 * times to local time and resolving stored user names to users through the project. Nothing is
 * cached: every property reads the settings again.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Garletor.ProjectApi.Server;

namespace Garletor.ProjectApi.Implementation
{
    /// <summary>
    /// An assignment of a published project's file in one phase, as the file's server state keeps it.
    /// </summary>
    public class FileAssignmentInfo : IFileAssignmentInfo
    {
        private readonly Project _project;
        private readonly FileAssignmentSettings _settings;

        internal FileAssignmentInfo(Project project, FileAssignmentSettings settings)
        {
            _project = project;
            _settings = settings;
        }

        public string PhaseName
        {
            get { return _settings.PhaseName; }
        }

        public bool IsCurrentAssignment
        {
            get { return _settings.IsCurrentAssignment; }
        }

        public DateTime? AssignedAt
        {
            // A null stays null. A value is converted with ToLocalTime, so a value whose Kind is
            // Unspecified is treated as UTC.
            get { return _settings.AssignedAt?.ToLocalTime(); }
        }

        public IUser AssignedBy
        {
            // An empty or missing name gives null without calling GetUser.
            get { return string.IsNullOrEmpty(_settings.AssignedBy) ? null : _project.GetUser(_settings.AssignedBy); }
        }

        public List<IUser> Assignees
        {
            // Each read builds a new list, and every stored name goes through GetUser.
            get { return _settings.Assignees.Select(_project.GetUser).ToList(); }
        }

        public DateTime? DueDate
        {
            get { return _settings.DueDate?.ToLocalTime(); }
        }
    }
}
