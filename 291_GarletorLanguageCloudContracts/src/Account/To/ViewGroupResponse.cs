/*
 * Wraps the "groups" array of a response. Its entries arrive untyped, as JObjects or plain values.
 */
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;
using System.Collections;
using System.Collections.Generic;
using System.Net.Http;

namespace Garletor.LanguageCloud.Contracts.Account.To
{
   public class ViewGroupResponse
    {
        [JsonProperty("groups")]
        public IList Groups { get; set; }
    }
}
