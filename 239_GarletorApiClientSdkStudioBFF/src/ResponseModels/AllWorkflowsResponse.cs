using System.Collections.Generic;
using Newtonsoft.Json;
using Garletor.ApiClientSdk.StudioBFF.Models.Workflow;

namespace Garletor.ApiClientSdk.StudioBFF.ResponseModels
{
    /// <summary>
    /// Represents model result for an HTTP request about All Project Workflows for a specific account.
    /// </summary>
    public class AllWorkflowsResponse
    {
        /// <summary>
        /// Workflows of the account; a null list is omitted from serialized output and may be
        /// absent on input.
        /// </summary>
        [JsonProperty("items", NullValueHandling = NullValueHandling.Ignore, Required = Required.Default)]
        public ICollection<WorkflowEntityVenus> Items { get; set; }

        /// <summary>
        /// The key is "itemCount" rather than "itemsCount"; renaming it to match other responses
        /// would stop it binding.
        /// </summary>
        [JsonProperty("itemCount", NullValueHandling = NullValueHandling.Ignore, Required = Required.Default)]
        public int? ItemCount { get; set; }
    }
}
