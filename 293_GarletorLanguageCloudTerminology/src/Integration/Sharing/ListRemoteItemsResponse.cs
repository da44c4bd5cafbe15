/*
 * Wraps the remote items list under the JSON key "remoteItems"; nothing here fills it.
 */
using System.Collections.Generic;
using Newtonsoft.Json;

namespace Garletor.LanguageCloud.TerminologyProvider.Integration.Sharing
{
    public class ListRemoteItemsResponse
    {
        [JsonProperty(PropertyName = "remoteItems")]
        public List<RemoteItemsResponse> RemoteItems { get; set; }
    }
}
