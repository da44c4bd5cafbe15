/*
 * Describes one permission by unique id, full name, display text and description, with separate
 * resource and permission name strings.
 */
using System;

namespace GARLETOR.ApiClientSDK.GS.Models
{
    public class Permission
    {
        public Guid UniqueId { get; set; }

        public string FullName { get; set; }

        public string DisplayName { get; set; }

        public string Description { get; set; }

        public string ResourceName { get; set; }

        public string PermissionName { get; set; }
    }
}
