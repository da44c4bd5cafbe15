/*
 * Assigns one language file to a phase, with an optional due date and the users assigned to it.
 */
using System;

namespace GARLETOR.ApiClientSDK.GS.Models
{
    public class LanguageFileAssignmentInfo
    {
        public Guid LanguageFileId { get; set; }

        public int PhaseId { get; set; }

        public DateTime? DueDate { get; set; }

        public string[] AssignedUsers { get; set; }
    }
}
