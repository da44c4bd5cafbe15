/*
 * Wraps a list of payment sources with an integer default index, which reads as 0 when its key is
 * absent.
 */
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;
using System.Collections;
using System.Collections.Generic;
using System.Net.Http;

namespace Garletor.LanguageCloud.Contracts.Account
{
   public class PaymentSourcesList
    {
        [JsonProperty("defaultIndex")]
        public int DefaultIndex { get; set; }

        /// <summary>
        /// Because this is a non-generic IList, Newtonsoft fills it with JObjects or plain values
        /// rather than PaymentSource instances, so callers must convert the entries themselves.
        /// </summary>
        [JsonProperty("list")]
        public IList List { get; set; }
    }
}
