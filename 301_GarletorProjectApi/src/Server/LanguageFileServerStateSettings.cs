using System;
using System.Collections.Generic;
using System.Linq;
using Garletor.Core.Settings;

namespace Garletor.ProjectApi.Server
{
    /// <summary>
    /// What a language file of a published project knows of its state on the server.
    /// </summary>
    public class LanguageFileServerStateSettings : SettingsGroup
    {
        private const string AssignmentsSetting = "Assignments";

        /// <summary>
        /// The user the file is checked out to; empty when it is not checked out.
        /// </summary>
        public Setting<string> CheckedOutTo
        {
            get { return GetSetting<string>("CheckedOutTo"); }
        }

        /// <summary>
        /// When the file was checked out.
        /// </summary>
        public Setting<DateTime> CheckedOutAt
        {
            get { return GetSetting<DateTime>("CheckedOutAt"); }
        }

        /// <summary>
        /// The server told that the file is canceled in its project: it can't be checked out or assigned any more.
        /// </summary>
        public Setting<bool> IsCanceled
        {
            get { return GetSetting<bool>("IsCanceled"); }
        }

        /// <summary>
        /// The file's assignments in the phases of its server's workflow, the one of the phase it is in marked current.
        /// </summary>
        public Setting<List<FileAssignmentSettings>> Assignments
        {
            get { return GetSetting<List<FileAssignmentSettings>>(AssignmentsSetting); }
        }

        /// <summary>
        /// The file is assigned in the phase to the users (by their server ids) by the user, now: this replaces its
        /// assignment in that phase, which stays current if it was. No phase named, nothing is kept.
        /// </summary>
        public void SetAssignment(string phaseName, IEnumerable<string> assignees, DateTime? dueDate, string assignedBy)
        {
            if (phaseName == null)
            {
                return;
            }
            List<FileAssignmentSettings> assignments = Assignments.Value;
            FileAssignmentSettings assignment = GetAssignment(assignments, phaseName);
            assignment.Assignees = assignees.ToList();
            assignment.DueDate = dueDate?.ToUniversalTime();
            assignment.AssignedBy = assignedBy;
            assignment.AssignedAt = DateTime.UtcNow;
            Assignments.Value = assignments;
        }

        /// <summary>
        /// The file moved to the phase: its assignment there (made if it has none) is the current one.
        /// </summary>
        public void SetCurrentPhase(string phaseName)
        {
            if (phaseName == null)
            {
                return;
            }
            List<FileAssignmentSettings> assignments = Assignments.Value;
            FileAssignmentSettings current = GetAssignment(assignments, phaseName);
            assignments.ForEach(assignment => assignment.IsCurrentAssignment = assignment == current);
            Assignments.Value = assignments;
        }

        private static FileAssignmentSettings GetAssignment(List<FileAssignmentSettings> assignments, string phaseName)
        {
            FileAssignmentSettings assignment = assignments.FirstOrDefault(a => string.Equals(a.PhaseName, phaseName, StringComparison.OrdinalIgnoreCase));
            if (assignment == null)
            {
                assignment = new FileAssignmentSettings { PhaseName = phaseName };
                assignments.Add(assignment);
            }
            return assignment;
        }

        protected override object GetDefaultValue(string settingId)
        {
            return settingId == AssignmentsSetting ? new List<FileAssignmentSettings>() : base.GetDefaultValue(settingId);
        }
    }
}
