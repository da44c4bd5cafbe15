/*
 * Sends a project's file-assignment change to the Project Server 1.0 path, posting the assignment
 * object through the RestClient inherited from GroupshareClientBase.
 */
using System;
using System.Net.Http;
using System.Threading.Tasks;

using GARLETOR.ApiClientSDK.GS.Models;
using GARLETOR.ApiClientSDK.GS.Rest;

namespace GARLETOR.ApiClientSDK.GS
{
    /// <summary>
    /// Interacts with Groupshare Project Server V1 API
    /// </summary>
    public class ProjectServerV1Client : GroupshareClientBase, IProjectServerV1Client
    {
        private const string BaseUrlV1 = "/projectserver/api/1.0";


        /// <inheritdoc/>
        public async Task SetFileAssignmentsAsync(Guid projectId, AssignmentInfo assignmentInfo)
        {
            // Example: a projectId Guid gives
            // /projectserver/api/1.0/projects/{guid}/changeassignment.
            string urlPart = BaseUrlV1 + string.Format("/projects/{0}/changeassignment", projectId);
            await this.RestClient.SendRequestAsync(urlPart, HttpMethod.Post, assignmentInfo).ConfigureAwait(false);
        }
    }
}
