/*
 * User account data: names, contact details, organization, password, protection flag and unique
 * id. UserType is written as its enum name, and both Guids stay Guid.Empty when they are missing
 * from the JSON.
 */
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;
using System;

namespace GARLETOR.ApiClientSDK.GS.Models
{
    public class UserDetails
    {
        public string Description { get; set; }

        public string DisplayName { get; set; }

        public string EmailAddress { get; set; }

        public bool IsProtected { get; set; }

        public string Name { get; set; }

        public Guid OrganizationId { get; set; }

        public string Password { get; set; }

        public string PhoneNumber { get; set; }

        public Guid UniqueId { get; set; }

        [JsonConverter(typeof(StringEnumConverter))]
        public UserType UserType { get; set; }
    }
}
