namespace GARLETOR.ApiClientSDK.GS
{
    using System;
    using System.Collections.Generic;
    using System.Net.Http;
    using System.Threading.Tasks;
    using Models;

    /// <summary>
    /// Client interface for user management V3
    /// </summary>
    public interface IUserManagementV3Client
    {
        /// <summary>
        /// Gets the organization asynchronous.
        /// </summary>
        /// <param name="id">The identifier of the organization.</param>
        /// <returns></returns>
        Task<ResourceGroup> GetOrganizationAsync(Guid id);

        /// <summary>
        /// Gets the organization asynchronous for the given resource.
        /// </summary>
        /// <param name="id">The identifier of the resource.</param>
        /// <returns></returns>
        Task<ResourceGroup> GetOrganizationAsync(string id);

        /// <summary>
        /// Gets the organization identifier asynchronous using the path.
        /// </summary>
        /// <param name="path">The path of the organization.</param>
        /// <returns></returns>
        Task<Guid> GetOrganizationIdAsync(string path);

        /// <summary>
        /// Gets the resource group hierarchy asynchronous.
        /// </summary>
        /// <returns></returns>
        Task<List<ResourceGroup>> GetResourceGroupHierarchyAsync();
    }
}
