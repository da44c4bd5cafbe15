/*
 * Calls the workflow endpoints under /projects/v3 to list, create, read, cancel, update and copy
 * workflows, and to change a vendor order's due date. Each operation has an overload without a
 * token that forwards CancellationToken.None to the full version. The full version builds a
 * relative URL, adding query values through UrlBuilder where needed, and sends it with RestClient.
 * It then reads the reply body as a string and turns it into a model with
 * JsonConvertHelper.TryDeserializeObject. The using block disposes the response only after the
 * body has been read.
 */
using System;
using System.Collections.Generic;
using System.Net.Http;
using System.Threading;
using System.Threading.Tasks;
using Newtonsoft.Json;
using Garletor.ApiClientSdk.Core;
using Garletor.ApiClientSdk.Workflow.Models;
using Garletor.ApiClientSdk.Workflow.QueryParameters;

namespace Garletor.ApiClientSdk.Workflow
{
    /// <summary>
    /// Declares no fields; each call depends only on its arguments and the members it uses to send
    /// requests.
    /// </summary>
    public class WorkflowService : ClientBase, IWorkflowService
    {

/// <summary>
/// \n            List all workflows 
/// \n        
/// </summary>
            public async Task<AllWorkflowsResponse> GetWorkflowListAsync(WorkflowQueryParameters body)
            {
                // Passes CancellationToken.None, so the caller cannot cancel this call.
                return await GetWorkflowListAsync(body, CancellationToken.None);
            }

/// <summary>
/// \n            List all workflows 
/// \n        
/// </summary>
            public async Task<AllWorkflowsResponse> GetWorkflowListAsync(WorkflowQueryParameters body, CancellationToken cancellationToken)
            {

                // body must not be null, because UrlParamMapping is read from it before any
                // request is sent; a null body throws NullReferenceException here.
                string url = UrlBuilder.BuildWithParameters("/projects/v3/workflows", body.UrlParamMapping);


                // A GET with no request body. The method itself does not inspect the status code
                // before reading the reply.
                using (HttpResponseMessage response = await RestClient.SendRequestAsync(url, HttpMethod.Get, null, cancellationToken).ConfigureAwait(false))
                {
                    // ConfigureAwait(false) on both awaits avoids resuming on the caller's
                    // synchronization context. The string is read before the using block disposes
                    // the response.
                    return JsonConvertHelper.TryDeserializeObject<AllWorkflowsResponse>(await response.Content.ReadAsStringAsync().ConfigureAwait(false));
                }
            }
/// <summary>
/// \n            Create a new workflow 
/// \n        
/// </summary>
            public async Task<WorkflowEntityVenus> AddWorkflowAsync(WorkflowVenus body, string copyOf)
            {
                return await AddWorkflowAsync(body, copyOf, CancellationToken.None);
            }

/// <summary>
/// \n            Create a new workflow 
/// \n        
/// </summary>
            public async Task<WorkflowEntityVenus> AddWorkflowAsync(WorkflowVenus body, string copyOf, CancellationToken cancellationToken)
            {

                string path = "/projects/v3/workflows";
                // The copyOf entry is added even when it is null; whether a null value is dropped
                // from the query depends on UrlBuilder.
                var queryParams = new Dictionary<string, object>()
                {
                    {
                     "copyOf" , copyOf
                    }
                };
                
                string url = UrlBuilder.BuildWithParameters(path, queryParams);


                // POSTs the WorkflowVenus body and reads the reply as a WorkflowEntityVenus.
                using (HttpResponseMessage response = await RestClient.SendRequestAsync(url, HttpMethod.Post, body, cancellationToken).ConfigureAwait(false))
                {
                    return JsonConvertHelper.TryDeserializeObject<WorkflowEntityVenus>(await response.Content.ReadAsStringAsync().ConfigureAwait(false));
                }
            }
/// <summary>
/// \n            Show some details about a workflow 
/// \n        
/// </summary>
            public async Task<WorkflowEntityVenus> GetWorkflowAsync(string workflowId, bool? showPath, bool? showPermissions)
            {
                return await GetWorkflowAsync(workflowId, showPath, showPermissions, CancellationToken.None);
            }

/// <summary>
/// \n            Show some details about a workflow 
/// \n        
/// </summary>
            public async Task<WorkflowEntityVenus> GetWorkflowAsync(string workflowId, bool? showPath, bool? showPermissions, CancellationToken cancellationToken)
            {

                // workflowId is inserted by string interpolation, so a null id yields
                // "/projects/v3/workflows/" with nothing after the slash.
                string path = $"/projects/v3/workflows/{workflowId}";
                // Both flags go into the map even when null. For example, showPath = true and
                // showPermissions = null produce entries true and null.
                var queryParams = new Dictionary<string, object>()
                {
                    {
                     "showPath" , showPath
                    },
                    {
                     "showPermissions" , showPermissions
                    }
                };
                
                string url = UrlBuilder.BuildWithParameters(path, queryParams);


                using (HttpResponseMessage response = await RestClient.SendRequestAsync(url, HttpMethod.Get, null, cancellationToken).ConfigureAwait(false))
                {
                    return JsonConvertHelper.TryDeserializeObject<WorkflowEntityVenus>(await response.Content.ReadAsStringAsync().ConfigureAwait(false));
                }
            }
/// <summary>
/// \n            Cancel a workflow 
/// \n        
/// </summary>
            public async Task<GenericResponse> DeleteWorkflowAsync(string workflowId)
            {
                return await DeleteWorkflowAsync(workflowId, CancellationToken.None);
            }

/// <summary>
/// \n            Cancel a workflow 
/// \n        
/// </summary>
            public async Task<GenericResponse> DeleteWorkflowAsync(string workflowId, CancellationToken cancellationToken)
            {

                // The same id-based path as the read call, with no query string.
                string url = $"/projects/v3/workflows/{workflowId}";


                using (HttpResponseMessage response = await RestClient.SendRequestAsync(url, HttpMethod.Delete, null, cancellationToken).ConfigureAwait(false))
                {
                    // The reply is read as GenericResponse, so only a success flag is available; a
                    // body without that key gives false.
                    return JsonConvertHelper.TryDeserializeObject<GenericResponse>(await response.Content.ReadAsStringAsync().ConfigureAwait(false));
                }
            }
/// <summary>
/// \n            Update an existing workflow 
/// \n        
/// </summary>
            public async Task<WorkflowEntityVenus> UpdateWorkflowAsync(WorkflowVenus body, string workflowId)
            {
                return await UpdateWorkflowAsync(body, workflowId, CancellationToken.None);
            }

/// <summary>
/// \n            Update an existing workflow 
/// \n        
/// </summary>
            public async Task<WorkflowEntityVenus> UpdateWorkflowAsync(WorkflowVenus body, string workflowId, CancellationToken cancellationToken)
            {

                string url = $"/projects/v3/workflows/{workflowId}";


                // PUT sends the full WorkflowVenus body to the workflow's own path and returns the
                // entity from the reply.
                using (HttpResponseMessage response = await RestClient.SendRequestAsync(url, HttpMethod.Put, body, cancellationToken).ConfigureAwait(false))
                {
                    return JsonConvertHelper.TryDeserializeObject<WorkflowEntityVenus>(await response.Content.ReadAsStringAsync().ConfigureAwait(false));
                }
            }
/// <summary>
/// \n           Copy a workflow on the specified location and under the specified owner.\n        
/// </summary>
            public async Task<WorkflowEntityVenus> CopyWorkflowAsync(Owner body, string workflowId)
            {
                return await CopyWorkflowAsync(body, workflowId, CancellationToken.None);
            }

/// <summary>
/// \n           Copy a workflow on the specified location and under the specified owner.\n        
/// </summary>
            public async Task<WorkflowEntityVenus> CopyWorkflowAsync(Owner body, string workflowId, CancellationToken cancellationToken)
            {

                // The copy endpoint is a sub-path of the source workflow's id, and the Owner body
                // selects the new owner.
                string url = $"/projects/v3/workflows/{workflowId}/copy";


                using (HttpResponseMessage response = await RestClient.SendRequestAsync(url, HttpMethod.Post, body, cancellationToken).ConfigureAwait(false))
                {
                    return JsonConvertHelper.TryDeserializeObject<WorkflowEntityVenus>(await response.Content.ReadAsStringAsync().ConfigureAwait(false));
                }
            }
/// <summary>
/// \n           Update a vendor order due by.\n        
/// </summary>
            public async Task<GenericResponse> UpdateVendorOrderWithDueByAsync(string dueBy, string projectId, string orderId)
            {
                return await UpdateVendorOrderWithDueByAsync(dueBy, projectId, orderId, CancellationToken.None);
            }

/// <summary>
/// \n           Update a vendor order due by.\n        
/// </summary>
            public async Task<GenericResponse> UpdateVendorOrderWithDueByAsync(string dueBy, string projectId, string orderId, CancellationToken cancellationToken)
            {

                // This path has a different shape from the others: project id first, then
                // vendor-orders under workflows, with the order id last; no workflow id is part of
                // it.
                string url = $"/projects/v3/projects/{projectId}/workflows/vendor-orders/{orderId}";


                // The dueBy string itself is the request body, not an object that wraps it; its
                // encoding is left to SendRequestAsync.
                using (HttpResponseMessage response = await RestClient.SendRequestAsync(url, HttpMethod.Put, dueBy, cancellationToken).ConfigureAwait(false))
                {
                    // Only a success flag comes back; the updated order itself is not returned.
                    return JsonConvertHelper.TryDeserializeObject<GenericResponse>(await response.Content.ReadAsStringAsync().ConfigureAwait(false));
                }
            }
    }
}
