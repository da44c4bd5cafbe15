/*
 * JSON model holding a collection of JobDetailScience items under "jobsToDownload"; a null
 * collection is left out when writing.
 */
using Newtonsoft.Json;
using System.Collections.Generic;

namespace Garletor.ApiClientSdk.FileManagement.Models
{
  public class Downloadjobssciencerequest 
  {

        [JsonProperty("jobsToDownload", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public System.Collections.Generic.ICollection<JobDetailScience> JobsToDownload { get; set; }
    }
}
