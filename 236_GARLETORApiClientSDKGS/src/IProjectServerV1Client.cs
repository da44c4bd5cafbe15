namespace GARLETOR.ApiClientSDK.GS
{
    using System;
    using System.Threading.Tasks;
    using Models;

    /// <summary>
    /// Project server V1 Client
    /// </summary>
    public interface IProjectServerV1Client
    {
        //Project server Client V1 structured HTTP API endpoints

        /// <summary>
        /// Sets the assignments for a project file.
        /// </summary>
        /// <param name="projectId">The project identifier.</param>
        /// <param name="assignmentInfo">The assignment information.</param>
        Task SetFileAssignmentsAsync(Guid projectId, AssignmentInfo assignmentInfo);
    }
}
