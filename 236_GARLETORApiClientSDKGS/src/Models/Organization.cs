/*
 * Organization tree node in which each entry can hold child organizations; its permission names
 * are read from and written to the JSON key Permissions.
 */
using Newtonsoft.Json;
using System;
using System.Collections.Generic;

namespace GARLETOR.ApiClientSDK.GS.Models
{
    public class Organization
    {
        public Guid OrganizationId { get; set; }

        public string Name { get; set; }

        [JsonProperty("Permissions")]
        public List<string> PermissionFullNames { get; set; }

        public List<Organization> ChildOrganizations { get; set; }
    }
}
