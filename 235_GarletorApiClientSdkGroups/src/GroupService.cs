using Garletor.ApiClientSdk.Core;
using Garletor.ApiClientSdk.Groups.Model;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net.Http;
using System.Threading;
using System.Threading.Tasks;

namespace Garletor.ApiClientSdk.Groups
{

    /// <summary>
    /// Service to interact with group endpoints
    /// </summary>
    public class GroupService : ClientBase, IGroupService
    {
        /// <summary>
        /// Get information regarding group(s). You can filter the results using querystring parameters.
        ///
        /// This is the groups info endpoint, which allows anyone associated to the Groups record on the account to retrieve information.
        /// Unlike the list endpoint, this endpoint does not require admin access, nor does it return hierarchical paths.
        /// </summary>
        /// <param name="cancellationToken">The cancellation token to cancel operation</param>
        /// <param name="groupsQueryParameters"> The query parameters object to filter the results</param>
        /// <returns></returns>
        public async Task<GroupsInfoResponse> GetGroupsInfoAsync(
            GroupsQueryParameters groupsQueryParameters,
            CancellationToken cancellationToken = default)
        {
            // The info endpoint is a separate path from the admin list endpoint, so callers
            // without admin access can still read group ids and names.
            const string urlPathTemplate = "/group/v1/groups/info";

            // The mapping always carries Top, Skip, ShowPath and IncludeHidden, because these are
            // non-nullable. A query object left at its defaults therefore still sends 0 and false
            // for them. A null query object throws here, before any request is made.
            var urlPath = UrlBuilder.BuildWithParameters(
                urlPathTemplate,
                groupsQueryParameters.UrlParamMapping);

            // The response is disposed when the method returns, which is after the body has been
            // read into a string.
            using var response = await RestClient.SendRequestAsync(
                urlPath,
                HttpMethod.Get,
                null,
                cancellationToken).ConfigureAwait(false);
            // The body is read as text and handed to the helper, so what comes back for an empty
            // or unparsable body is whatever TryDeserializeObject returns.
            return JsonConvertHelper.TryDeserializeObject<GroupsInfoResponse>(
                await response.Content.ReadAsStringAsync().ConfigureAwait(false)
            );
        }

        /// <summary>
        /// <para>
        /// List group(s) on the account, and any associated accounts. You can filter the results using querystring parameters.
        /// </para>
        /// <para>This is the admin-only groups list endpoint, which allows admins to retrieve full information.</para>
        /// <para>It returns full details for each group, including the full hierarchical path, even if the admin is unassigned at the parent.</para>
        /// </summary>
        /// <param name="top">The maximum number of items to return.</param>
        /// <param name="skip">The number of items in the result set to skip before beginning to return records. (top and skip can be used for paging)</param>
        /// <param name="page">The page number.If top and skip are also included, skip is applied first.</param>
        /// <param name="pageSize">The page size.</param>
        /// <param name="includeHidden">Whether to include hidden groups in the response. Defaults to false.</param>
        /// <param name="includeInactiveUser">Whether to include inactive users in the response. Default is true.</param>
        /// <param name="userId">The id of the user by whom the project was created.</param>
        /// <param name="accountId">The account resource identifier.</param>
        /// <param name="groupIds">An array of a groups's identifier.</param>
        /// <param name="lastModifiedStart">The minimum last modification datetime (lower bound, inclusive) which an entity must have to be returned by the query.</param>
        /// <param name="lastModifiedEnd">The maximum last modification datetime (upper bound, exclusive, so >= start and &lt; end) which an entity must have to be returned by the query.</param>
        /// <param name="createdStart">The min creation datetime (lower bound, inclusive) which an entity must have to be returned by the query.</param>
        /// <param name="createdEnd">The max creation datetime (upper bound, exclusive, so >= start and &lt; end) which an entity must have to be returned by the query.</param>
        /// <param name="description">The group description.</param>
        /// <param name="roles">The roles contained in the group.</param>
        /// <param name="search">
        /// <para>Allows you to specify a filter expression to search for resources in the collection that match this filter.The filter expression must be of the form:</para>
        /// <para>attribute op 'value' or substringof('value’,attribute) eq true (in these cases, the quotes around true are required), where attribute is a supported attribute of the resource, such as name or value, op is the operation/comparison (supported operations [eq, ne, lt, gt, le, gt, like]), and 'value' is the value of the attribute represented as a string.For example: displayName eq 'mygroup', identityId ne 'aabb0011', id lt 'aabb0011,  id gt 'aabb0011,  id le 'aabb0011,  id ge 'aabb0011, creationDate like '2016-01-01%'.</para>
        /// <para>substringof('myst', displayName) eq true.</para>
        /// <para>Parentheses, which specify a group and group logic can be used, multiple filters can be used in a single operation by joining them with logical operators and, or, and not. For example: from gt 2016-01-01T00:00:00Z and to lt 2016-01-01T23:59:59Z.</para>
        /// </param>
        /// <param name="sortField">The name of the field in the response that should be used to sort by.</param>
        /// <param name="sortOrder">The sort order. Must be asc or desc.</param>
        /// <param name="accessQuery">The access query.</param>
        /// <param name="showPath">Whether to show the path of the group. Defaults to false</param>
        /// <param name="cancellationToken">The cancellation token to cancel operation</param>
        /// <returns></returns>
        public async Task<GroupsResponse> ListGroupsAsync(
            int? top = default,
            int? skip = default,
            int? page = default,
            int? pageSize = default,
            bool? includeHidden = default,
            bool? includeInactiveUser = default,
            string userId = default,
            string accountId = default,
            IEnumerable<string> groupIds = default,
            string lastModifiedStart = default,
            string lastModifiedEnd = default,
            string createdStart = default,
            string createdEnd = default,
            string description = default,
            IEnumerable<string> roles = default,
            string search = default,
            string sortField = default,
            string sortOrder = default,
            string accessQuery = default,
            bool showPath = default,
            CancellationToken cancellationToken = default)
        {
            // This is the admin list endpoint. Unlike the info endpoint, groups here can carry
            // their hierarchical path.
            const string urlPathTemplate = "/group/v1/groups";
            // Multi-valued filters are joined with the parameter name between items. For groupIds
            // "a" and "b" the value is "a&groupIds=b", so once it is written after "groupIds=" the
            // id list reads as a repeated key. A null collection becomes an empty string rather
            // than null. showPath is a plain bool, so false is passed along even when the caller
            // never set it, while the other nullable options stay null when omitted.
            var urlPath = UrlBuilder.BuildWithParameters(
                urlPathTemplate,
                new Dictionary<string, object>
                {
                    { "userId", userId },
                    { "accountId", accountId },
                    { "page", page },
                    { "pageSize", pageSize },
                    { "groupIds", groupIds == null ? string.Empty : string.Join("&groupIds=", groupIds) },
                    { "includeHidden", includeHidden },
                    { "includeInactiveUser", includeInactiveUser },
                    { "lastModifiedStart", lastModifiedStart },
                    { "lastModifiedEnd", lastModifiedEnd },
                    { "roles", roles == null ? string.Empty : string.Join("&roles=", roles) },
                    { "createdStart", createdStart },
                    { "createdEnd", createdEnd },
                    { "description", description },
                    { "search", search },
                    { "sortField", sortField },
                    { "sortOrder", sortOrder },
                    { "accessQuery", accessQuery },
                    { "top", top },
                    { "skip", skip },
                    { "showPath", showPath }
                }
            );

            // ConfigureAwait(false) keeps the continuation off the caller's synchronization
            // context. The same pattern is followed on every await in this class.
            using var response = await RestClient.SendRequestAsync(urlPath, HttpMethod.Get, null, cancellationToken).ConfigureAwait(false);
            // The result keeps itemsTotal, which is the total count across all pages, separate
            // from Items, which holds only the current page.
            return JsonConvertHelper.TryDeserializeObject<GroupsResponse>(
                await response.Content.ReadAsStringAsync().ConfigureAwait(false)
            );
        }

        /// <summary>
        /// Create a new group.
        ///
        /// If you provide the name property, the account you create the group for must not already have a group with that name.
        ///
        /// If the account has an external identity provider, and that provider provides unique naming for groups, you can omit the name property and allow the API to generate a name for the group.
        /// </summary>
        /// <param name="body">The group detail.</param>
        /// <param name="groupType">The group type.</param>
        /// <param name="cancellationToken">The cancellation token to cancel operation</param>
        /// <returns></returns>

        public async Task<Group> CreateGroupWithTypeAsync(
            GroupRequest body,
            string groupType,
            CancellationToken cancellationToken = default)
        {
            // The group type is appended to the path as given. A null groupType concatenates as
            // empty, which leaves the path ending in "/groups/".
            var urlPath = "/group/v1/groups/" + groupType;

            // The body is passed through unchanged. GroupRequest marks name, displayName,
            // description and accountId as Required.Always.
            using var response = await RestClient.SendRequestAsync(
                urlPath,
                HttpMethod.Post,
                body,
                cancellationToken).ConfigureAwait(false);
            // Group marks id and name as Required.Always, so a response lacking either does not
            // yield a fully populated Group.
            return JsonConvertHelper.TryDeserializeObject<Group>(
                await response.Content.ReadAsStringAsync().ConfigureAwait(false)
            );
        }

        /// <summary>
        /// Permanently delete the specified group.
        /// </summary>
        /// <param name="groupId">The group identifier.</param>
        /// <param name="cancellationToken">The cancellation token to cancel operation</param>
        /// <returns></returns>
        public async Task DeleteGroupAsync(
            string groupId,
            CancellationToken cancellationToken = default)
        {
            // groupId is concatenated without changes. A null id concatenates as empty, so the
            // path ends at "/group/v1/groups/".
            var urlPath = "/group/v1/groups/" + groupId;

            // No body is read. Completion of the task is the only result the caller gets back.
            await RestClient.SendRequestAsync(
                urlPath,
                HttpMethod.Delete,
                null,
                cancellationToken).ConfigureAwait(false);
        }

        /// <summary>
        /// Add an account user to a group.
        /// </summary>
        /// <param name="body">Contains the account user informations.</param>
        /// <param name="groupId">The group id.</param>
        /// <param name="cancellationToken">The cancellation token to cancel operation</param>
        /// <returns></returns>

        public async Task<Group> AddAccountUserToGroupAsync(
            AccountUserIdRequest body,
            string groupId,
            CancellationToken cancellationToken = default)
        {
            // The user to add travels in the PUT body, while only the group id goes into the path.
            var urlPath = "/group/v1/groups/" + groupId + "/account-users";

            // The endpoint answers with the updated group, which is deserialized and returned to
            // the caller.
            using var response = await RestClient.SendRequestAsync(
                urlPath,
                HttpMethod.Put,
                body,
                cancellationToken).ConfigureAwait(false);
            return JsonConvertHelper.TryDeserializeObject<Group>(
                await response.Content.ReadAsStringAsync().ConfigureAwait(false)
            );
        }

        /// <summary>
        /// Remove the account user from the group.
        /// </summary>
        /// <param name="accountUserId">The account user id.</param>
        /// <param name="groupId">The group id.</param>
        /// <param name="cancellationToken">The cancellation token to cancel operation</param>
        /// <returns></returns>
        public async Task DeleteAccountUserFromGroupAsync(
            string accountUserId,
            string groupId,
            CancellationToken cancellationToken = default)
        {
            // Both ids are placed in the path in the order groupId, then accountUserId. If either
            // is null it concatenates as empty, which changes which resource the DELETE addresses.
            var urlPath = "/group/v1/groups/" + groupId + "/account-users/" + accountUserId;

            // As with DeleteGroupAsync, the response content is never read, and the method returns
            // nothing beyond completion.
            await RestClient.SendRequestAsync(
                urlPath,
                HttpMethod.Delete,
                null,
                cancellationToken).ConfigureAwait(false);
        }
    }
}
