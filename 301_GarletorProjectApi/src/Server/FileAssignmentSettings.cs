using System;
using System.Collections.Generic;

namespace Garletor.ProjectApi.Server
{
    /// <summary>
    /// The users a language file of a published project is assigned to in one phase of its server's workflow, as the
    /// file's server state keeps it (times in UTC; users by their ids on the server).
    /// </summary>
    public class FileAssignmentSettings
    {
        public string PhaseName { get; set; }

        /// <summary>
        /// The file is in this phase now.
        /// </summary>
        public bool IsCurrentAssignment { get; set; }

        public DateTime? AssignedAt { get; set; }

        public string AssignedBy { get; set; }

        public List<string> Assignees { get; set; } = new List<string>();

        public DateTime? DueDate { get; set; }
    }
}
