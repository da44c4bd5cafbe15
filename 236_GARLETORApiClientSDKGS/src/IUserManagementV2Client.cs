namespace GARLETOR.ApiClientSDK.GS
{
    using System;
    using System.Collections.Generic;
    using System.Threading.Tasks;
    using Models;

    /// <summary>
    /// User management client V2
    /// </summary>
    public interface IUserManagementV2Client
    {
        /// <summary>
        /// Adds a user.
        /// </summary>
        /// <param name="user">The user.</param>
        /// <returns></returns>
        Task<Guid> AddUserAsync(UserDetails user);

        /// <summary>
        /// Changes the password.
        /// </summary>
        /// <param name="userID">The user identifier.</param>
        /// <param name="newPassword">The new password.</param>
        Task ChangePasswordAsync(Guid userID, string newPassword);

        /// <summary>
        /// Deletes the users.
        /// </summary>
        /// <param name="guids">The unique ids of the users to delete.</param>
        Task DeleteUsersAsync(List<Guid> guids);

        /// <summary>
        /// Gets all permission definitions.
        /// </summary>
        /// <returns>list of permission</returns>
        Task<List<Permission>> GetAllPermissionDefinitionsAsync();

        /// <summary>
        /// Gets all users.
        /// </summary>
        /// <returns>list of user details</returns>
        Task<List<UserDetails>> GetAllUsersAsync();

        /// <summary>
        /// Gets the roles.
        /// </summary>
        /// <returns>list of role of current user</returns>
        Task<List<Role>> GetRolesAsync();

        /// <summary>
        /// Gets prodect by id asynchronous.
        /// </summary>
        /// <param name="userId">The user unique identifier.</param>
        /// <returns>user with specific id</returns>
        Task<UserDetails> GetUserAsync(Guid userId);

        /// <summary>
        /// Gets the user by username.
        /// </summary>
        /// <param name="username">The username.</param>
        /// <returns>user with specfic user name</returns>
        Task<UserDetails> GetUserByUsernameAsync(string username);

        /// <summary>
        /// Gets the user permissions.
        /// </summary>
        /// <param name="username">The username.</param>
        /// <param name="hideImplicitLibs">if set to <see langword="true" /> [hide implicit libs].</param>
        /// <returns>
        /// permission of current user.
        /// </returns>
        Task<List<Organization>> GetUserPermissionsAsync(string username, bool? hideImplicitLibs = null);

        /// <summary>
        /// Determines if the authenticated user has any of the specified permissions for the given resource.
        /// </summary>
        /// <param name="resourceId">The resource id.</param>
        /// <param name="permission">The permission.</param>
        /// <returns>
        ///   <c>true</c> if [has permission asynchronous] [the specified resource identifier]; otherwise, <c>false</c>.
        /// </returns>
        Task<List<string>> HasPermissionAsync(string resourceId, string permission);

        /// <summary>
        /// Pings the specified username.
        /// </summary>
        /// <param name="username">The username.</param>
        /// <returns></returns>
        Task PingAsync(string username);

        /// <summary>
        /// Releases the cals.
        /// </summary>
        Task ReleaseCalAsync();
    }
}
