/*
 * Exposes the v2 user management endpoints as async calls whose paths all start with one shared
 * prefix. Calls that return a result go through the private GetAsync, which sends the request,
 * reads the body as text and deserializes it with JsonConvertHelper. Calls with no result send the
 * request and dispose the response without reading it. Query values supplied by callers are
 * URL-encoded before they are joined to the path. RestClient must be set, as the factory's Build
 * does, before any call is made.
 */
using System;
using System.Collections.Generic;
using System.Net.Http;
using System.Threading.Tasks;
using System.Web;
using GARLETOR.ApiClientSDK.GS.Models;
using GARLETOR.ApiClientSDK.GS.Rest;

namespace GARLETOR.ApiClientSDK.GS
{
    /// <summary>
    /// Users, roles and permissions against the v2 management endpoints, sent through the RestClient
    /// that the builder assigns.
    /// </summary>
    public class UserManagementV2Client : GroupshareClientBase, IUserManagementV2Client
    {
        /// <summary>
        /// Relative prefix joined to every endpoint path below.
        /// </summary>
        const string BaseUrl = "/api/management/v2";

        public async Task<Guid> AddUserAsync(UserDetails user)
        {
            if (user == null)
            {
                throw new ArgumentNullException(nameof(user));
            }

            // The user goes as the POST body, and the reply body is read as a Guid.
            return await GetAsync<Guid>($"{BaseUrl}/users", HttpMethod.Post, user).ConfigureAwait(false);
        }

        public async Task ChangePasswordAsync(Guid userID, string newPassword)
        {
            // The empty using block only disposes the response; the body is never read.
            using (await RestClient.SendRequestAsync($"{BaseUrl}/users/{userID}/password", HttpMethod.Put, new { NewPassword = newPassword }).ConfigureAwait(false))
            {
            }
        }

        public async Task DeleteUsersAsync(List<Guid> guids)
        {
            using (await RestClient.SendRequestAsync($"{BaseUrl}/users", HttpMethod.Delete, guids).ConfigureAwait(false))
            {
            }
        }

        public Task<List<Permission>> GetAllPermissionDefinitionsAsync()
        {
            return GetAsync<List<Permission>>($"{BaseUrl}/permissions");
        }

        public Task<List<UserDetails>> GetAllUsersAsync()
        {
            return GetAsync<List<UserDetails>>($"{BaseUrl}/users");
        }

        public Task<List<Role>> GetRolesAsync()
        {
            return GetAsync<List<Role>>($"{BaseUrl}/roles");
        }

        public Task<UserDetails> GetUserAsync(Guid userId)
        {
            return GetAsync<UserDetails>($"{BaseUrl}/users/{userId}");
        }

        public Task<UserDetails> GetUserByUsernameAsync(string username)
        {
            // Whitespace-only names are rejected too, and the exception is ArgumentNullException
            // in every case.
            if (string.IsNullOrWhiteSpace(username))
            {
                throw new ArgumentNullException(nameof(username), "User name cannot be null or empty");
            }

            // UrlEncode keeps the name inside one query value; for example, "a b&c" becomes
            // "a+b%26c".
            return GetAsync<UserDetails>($"{BaseUrl}/users/username?userName={HttpUtility.UrlEncode(username)}");
        }

        /// <summary>
        /// The organizations the user has permissions in, each with its permission names and its
        /// child organizations; hideImplicitLibs is only sent when given.
        /// </summary>
        public Task<List<Organization>> GetUserPermissionsAsync(string username, bool? hideImplicitLibs = null)
        {
            string url = $"{BaseUrl}/users/permissions?userName={HttpUtility.UrlEncode(username)}";
            if (hideImplicitLibs.HasValue)
            {
                // Written as lowercase true or false, because bool.ToString would give True or
                // False.
                url += "&hideImplicitLibs=" + (hideImplicitLibs.Value ? "true" : "false");
            }

            return GetAsync<List<Organization>>(url);
        }

        /// <summary>
        /// The permissions of those asked for that the signed-in user holds on the resource.
        /// </summary>
        public Task<List<string>> HasPermissionAsync(string resourceId, string permission)
        {
            // Each value is encoded on its own, so reserved characters in either one stay inside
            // it.
            return GetAsync<List<string>>($"{BaseUrl}/permissions/resource?resourceId={HttpUtility.UrlEncode(resourceId)}&permissions={HttpUtility.UrlEncode(permission)}");
        }

        public async Task PingAsync(string username)
        {
            // Completing the await is the only result; the response is disposed without being
            // read.
            using (await RestClient.SendRequestAsync($"{BaseUrl}/users/ping?userName={HttpUtility.UrlEncode(username)}", HttpMethod.Get).ConfigureAwait(false))
            {
            }
        }

        /// <summary>
        /// Gives back the client access licence the signed-in user holds.
        /// </summary>
        public async Task ReleaseCalAsync()
        {
            using (await RestClient.SendRequestAsync($"{BaseUrl}/license/cal", HttpMethod.Delete).ConfigureAwait(false))
            {
            }
        }

        /// <summary>
        /// Method defaults to GET when null, and content is passed on as given. The body is read as
        /// a string and handed to JsonConvertHelper.TryDeserializeObject.
        /// </summary>
        private async Task<T> GetAsync<T>(string url, HttpMethod method = null, object content = null)
        {
            using (var response = await RestClient.SendRequestAsync(url, method ?? HttpMethod.Get, content).ConfigureAwait(false))
            {
                var responseString = await response.Content.ReadAsStringAsync().ConfigureAwait(false);
                return JsonConvertHelper.TryDeserializeObject<T>(responseString);
            }
        }
    }
}
