/*
 * Resource group tree node whose parent id and child list are bound to organization-named JSON
 * keys, with a type label derived from the library flag.
 */
using Newtonsoft.Json;
using System;
using System.Collections.Generic;

namespace GARLETOR.ApiClientSDK.GS.Models
{
    public class ResourceGroup
    {
        public Guid UniqueId { get; set; }

        public string Name { get; set; }

        public string Description { get; set; }

        public string Path { get; set; }

        [JsonProperty("ParentOrganizationId")]
        public Guid ParentResourceGroupId { get; set; }

        [JsonProperty("ChildOrganizations")]
        public List<ResourceGroup> ChildResourceGroups { get; set; }

        public List<string> Tags { get; set; }

        public bool IsLibrary { get; set; }

        /// <summary>
        /// Derived from IsLibrary: true gives "RG" and false gives "ORG"; it has no setter, so the
        /// serializer writes it out but never reads it back.
        /// </summary>
        public string ResourceGroupType => IsLibrary ? "RG" : "ORG";
    }
}
