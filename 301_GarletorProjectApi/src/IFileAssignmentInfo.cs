using System;
using System.Collections.Generic;


namespace Garletor.ProjectApi
{
    /// <summary>
    /// information about file assignments
    /// </summary>
    public interface IFileAssignmentInfo
    {
        /// <summary>
        /// gets the phase name for which the CheckOutUserName is valid
        /// </summary>
        String PhaseName { get; }
        /// <summary>
        /// gets if the file assignment is current, false if it is an older assignment
        /// </summary>
        bool IsCurrentAssignment { get; }
        /// <summary>
        /// gets the date when the file was assigned
        /// </summary>
        DateTime? AssignedAt { get; }
        /// <summary>
        /// gets the user that assigned the file
        /// </summary>
        IUser AssignedBy { get; }
        /// <summary>
        /// gets a list of users to which the file is assigned
        /// </summary>
        List<IUser> Assignees { get; }
        /// <summary>
        /// gets the due day for this file
        /// </summary>
        DateTime? DueDate { get; }
    }
}
