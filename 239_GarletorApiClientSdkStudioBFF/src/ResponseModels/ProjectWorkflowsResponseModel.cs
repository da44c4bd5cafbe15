using System.Collections.Generic;
using Newtonsoft.Json;
using Garletor.ApiClientSdk.StudioBFF.Models.Workflow;

namespace Garletor.ApiClientSdk.StudioBFF.ResponseModels
{
    /// <summary>
    /// Represents model result for an HTTP request about Project Workflows (Project Workflow lists)
    /// </summary>
    public class ProjectWorkflowsResponseModel
    {
        /// <summary>
        /// A managed resource list Project Workflows
        /// </summary>
        [JsonProperty(PropertyName = "items", NullValueHandling = NullValueHandling.Ignore, Required = Required.Default)]
        public ICollection<ProjectWorkflowModel> Items { get; set; }

        /// <summary>
        /// Total count of managed resource Project Workflows
        /// </summary>
        [JsonProperty(PropertyName = "itemCount", NullValueHandling = NullValueHandling.Ignore, Required = Required.Default)]
        public int? ItemCount { get; set; }
    }
}
