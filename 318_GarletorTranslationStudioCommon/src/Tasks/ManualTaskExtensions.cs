/*
 * Provides null-guarded checks on a manual task: whether a file comes first in its file list, who
 * it is assigned to, and whether it counts as created by the current user.
 */
using System;
using System.Linq;
using Garletor.ProjectApi;

namespace Garletor.TranslationStudio.Common.Tasks
{
    /// <summary>
    /// Extension methods
    /// </summary>
    public static class ManualTaskExtensions
    {
        /// <summary>
        /// Returns "true" if the provided manual task contains the file with the provided id as the first file in the collection
        /// </summary>
        public static bool IsFirstTaskFile(this IManualTask manualTask, Guid fileId)
        {
            // Files is checked for null and emptiness first because First() throws on an empty
            // sequence, so a task with no files gives false.
            if (manualTask.Files != null && manualTask.Files.Any())
            {
                return manualTask.Files.First().ProjectFile.Guid == fileId;
            }
            else
            {
                return false;
            }
        }

        public static bool IsTaskAssignedToUser(this IManualTask manualTask, string currentUserId)
        {
            // The == comparison is ordinal and case-sensitive, and a null UserId returns false
            // before the comparison is made.
            return manualTask.AssignedTo != null && manualTask.AssignedTo.UserId != null && manualTask.AssignedTo.UserId == currentUserId;
        }

        public static bool IsTaskAcceptedByGroup(this IManualTask manualTask)
        {
            // The type match ignores case, so "Group" and "GROUP" both count, but a null UserId
            // still gives false.
            return manualTask.AssignedTo != null && manualTask.AssignedTo.UserId != null && manualTask.AssignedTo.Type != null && manualTask.AssignedTo.Type.Equals("group", StringComparison.OrdinalIgnoreCase);
        }

        public static bool IsTaskCreatedByCurrentUser(this IManualTask manualTask, string currentUserId, string createdById)
        {
            // Only the two passed ids are compared; the task itself only has to hold at least one
            // file, otherwise the result is false whatever the ids are.
            return manualTask.Files != null && manualTask.Files.Any() && currentUserId == createdById;
        }
    }
}
