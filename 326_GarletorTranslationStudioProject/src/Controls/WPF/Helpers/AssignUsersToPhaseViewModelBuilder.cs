using System;
using System.Collections.Generic;
using System.Linq;
using Garletor.ProjectApi;
using Garletor.TranslationStudio.ProjectServerPlugin.Controls.WPF.ViewModel;
using Garletor.TranslationStudio.ProjectServerPlugin.Interfaces;

namespace Garletor.TranslationStudio.ProjectServerPlugin.Controls.WPF.Helpers
{
    /// <summary>
    /// Builds the assignment dialog's model for files in a phase: the users the files share in that phase, with their
    /// due date when all the files have the same one, and the project's users to add from.
    /// </summary>
    public class AssignUsersToPhaseViewModelBuilder : IAssignUsersToPhaseViewModelBuilder
    {
        public IAssignUsersToPhaseViewModel Build(string phase, IProjectFile[] projectFiles)
        {
            if (projectFiles == null || projectFiles.Length == 0)
            {
                throw new ArgumentException(nameof(projectFiles));
            }

            var assignments = projectFiles
                .Select(file => (file.FileAssignments ?? new IFileAssignmentInfo[0])
                    .FirstOrDefault(a => string.Equals(a.PhaseName, phase, StringComparison.OrdinalIgnoreCase)))
                .ToList();

            // Only the users every file has in the phase are shown as assigned.
            IEnumerable<IUser> shared = assignments[0]?.Assignees ?? new List<IUser>();
            foreach (var assignment in assignments.Skip(1))
            {
                var assignees = assignment?.Assignees ?? new List<IUser>();
                shared = shared.Where(user => assignees.Contains(user)).ToList();
            }

            var dueDates = assignments.Select(a => a?.DueDate).Distinct().ToList();
            var dueDate = dueDates.Count == 1 ? dueDates[0] : null;

            var projectUsers = projectFiles[0].Project.GetProjectUsers() ?? new IUser[0];
            return new AssignUsersToPhaseViewModel(phase, shared.ToList(), projectUsers, dueDate);
        }
    }
}
