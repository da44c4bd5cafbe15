/*
 * Holds the fields for a sharing-token request; every property is marked Required.Always, so
 * Json.NET throws when writing the object with a null value, or when reading a payload that lacks
 * one.
 */
using Newtonsoft.Json;
using System;
using System.Collections.Generic;

namespace Garletor.ApiClientSdk.StudioBFF.RequestModels
{
    public class GenerateSharingTokenRequest
    {
        [JsonProperty("resourceId", Required = Required.Always)]
        public string ResourceId { get; set; }

        [JsonProperty("resourceType", Required = Required.Always)]
        public string ResourceType { get; set; }

        [JsonProperty("resourceAccountId", Required = Required.Always)]
        public string ResourceAccountId { get; set; }

        /// <summary>
        /// A null list here makes serialization throw, but an empty list passes the requirement.
        /// </summary>
        [JsonProperty("permissions", Required = Required.Always)]
        public List<string> Permissions { get; set; }

        [JsonProperty("expirationDate", Required = Required.Always)]
        public DateTime ExpirationDate { get; set; }
    }
}
