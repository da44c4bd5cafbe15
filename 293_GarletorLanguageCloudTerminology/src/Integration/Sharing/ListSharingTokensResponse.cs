/*
 * Holds the list of sharing tokens that SharingConverter fills from the SDK list response.
 */
using System.Collections.Generic;
using Newtonsoft.Json;

namespace Garletor.LanguageCloud.TerminologyProvider.Integration.Sharing
{
    public class ListSharingTokensResponse
    {
        [JsonProperty(PropertyName = "sharingTokensResponse")]
        public List<SharingTokensResponse> SharingTokensResponse { get; set; }
    }
}
