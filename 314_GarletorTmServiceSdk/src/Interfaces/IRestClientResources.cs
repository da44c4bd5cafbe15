using System;
using System.Collections.Generic;

namespace Garletor.TmService.Sdk.Interfaces
{
    /// <summary>
    /// Looks up organizations, resources and permissions by path. Resource paths are
    /// slash-separated, and the resource type is given separately as a short name.
    /// GetResourceIdFromPath returns null when nothing matches, so callers must check for null
    /// before using the ID.
    /// </summary>
    public interface IRestClientResources
    {
        /// <summary>
        /// Gets the id of the organization from resource group path.
        /// </summary>
        /// <param name="resourceGroupPath">Path of the resource group: (e.g. /35BD6611-4CFA-4241-832F-843EC948C82A/3FA0FBAD-6376-46A5-83A5-E12A3E5F3D0A)</param>
        string GetOrganizationIdFromPath(string resourceGroupPath);

        /// <summary>
        /// Gets resource id by resource path and type of that resource
        /// </summary>
        /// <param name="resourcePath">Path of the resource to search: (/tm-organization/demo.org/track1/master-tm-001-untranslated-demo)</param>
        /// <param name="resourceType">Resource name: (tm)</param>
        /// <returns>Id of the resource. Nill if it was not found.</returns>
        string GetResourceIdFromPath(string resourcePath, string resourceType);

        /// <summary>
        /// Gets permissions for a particular resource
        /// </summary>
        /// <param name="resourceId">Id of the resource.</param>
        /// <param name="permissionsToQuery">Array of permissions to query.</param>
        /// <returns> Permissions true/false</returns>
        List<string> GetResourcePermissions(string resourceId, string[] permissionsToQuery);
    }
}
