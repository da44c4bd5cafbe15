/*
 * Declares the asynchronous workflow calls of a client. Each of the seven operations comes as a
 * pair, one overload without a CancellationToken and one with it. The interface holds no state and
 * sets no order of calls.
 */
using System.Threading;
using System.Threading.Tasks;
using Garletor.ApiClientSdk.Workflow.Models;
using Garletor.ApiClientSdk.Workflow.QueryParameters;

namespace Garletor.ApiClientSdk.Workflow
{
    /// <summary>
    /// Workflows of the projects service: list, create, read, update, copy and cancel.
    /// </summary>
    public interface IWorkflowService
    {
        /// <summary>
        /// The query object is passed as the parameter named body.
        /// </summary>
        Task<AllWorkflowsResponse> GetWorkflowListAsync(WorkflowQueryParameters body);

        Task<AllWorkflowsResponse> GetWorkflowListAsync(WorkflowQueryParameters body, CancellationToken cancellationToken);

        Task<WorkflowEntityVenus> AddWorkflowAsync(WorkflowVenus body, string copyOf);

        Task<WorkflowEntityVenus> AddWorkflowAsync(WorkflowVenus body, string copyOf, CancellationToken cancellationToken);

        /// <summary>
        /// showPath and showPermissions are nullable, so a caller can pass null to leave either one
        /// unset instead of choosing true or false.
        /// </summary>
        Task<WorkflowEntityVenus> GetWorkflowAsync(string workflowId, bool? showPath, bool? showPermissions);

        Task<WorkflowEntityVenus> GetWorkflowAsync(string workflowId, bool? showPath, bool? showPermissions, CancellationToken cancellationToken);

        /// <summary>
        /// Returns a GenericResponse, not the workflow entity that the other single-workflow calls
        /// return.
        /// </summary>
        Task<GenericResponse> DeleteWorkflowAsync(string workflowId);

        Task<GenericResponse> DeleteWorkflowAsync(string workflowId, CancellationToken cancellationToken);

        /// <summary>
        /// The body comes before the id here and in CopyWorkflowAsync. In GetWorkflowAsync and
        /// DeleteWorkflowAsync the id comes first.
        /// </summary>
        Task<WorkflowEntityVenus> UpdateWorkflowAsync(WorkflowVenus body, string workflowId);

        Task<WorkflowEntityVenus> UpdateWorkflowAsync(WorkflowVenus body, string workflowId, CancellationToken cancellationToken);

        Task<WorkflowEntityVenus> CopyWorkflowAsync(Owner body, string workflowId);

        Task<WorkflowEntityVenus> CopyWorkflowAsync(Owner body, string workflowId, CancellationToken cancellationToken);

        /// <summary>
        /// Three strings in a row, dueBy, projectId and orderId, so the compiler cannot catch them
        /// swapped. Named arguments make the call site clear.
        /// </summary>
        Task<GenericResponse> UpdateVendorOrderWithDueByAsync(string dueBy, string projectId, string orderId);

        Task<GenericResponse> UpdateVendorOrderWithDueByAsync(string dueBy, string projectId, string orderId, CancellationToken cancellationToken);
    }
}
