/*
 * Groups the task templates of a vendor flow: three named slots for quote, review and approve,
 * plus the full list of task templates.
 */
using System.Collections.Generic;
using Newtonsoft.Json;

namespace Garletor.ApiClientSdk.Workflow.Models
{
    public class VendorTemplate
    {
        /// <summary>
        /// Although these three names end in Id, they deserialize whole WorkflowTaskTemplate
        /// objects, so the JSON values must be objects and not id strings.
        /// </summary>
        [JsonProperty("quoteTaskTemplateId", Required = Required.Default , NullValueHandling =  NullValueHandling.Ignore)] 
        public WorkflowTaskTemplate QuoteTaskTemplateId { get; set; }
        [JsonProperty("reviewTaskTemplateId", Required = Required.Default , NullValueHandling =  NullValueHandling.Ignore)] 
        public WorkflowTaskTemplate ReviewTaskTemplateId { get; set; }
        [JsonProperty("approveTaskTemplateId", Required = Required.Default , NullValueHandling =  NullValueHandling.Ignore)] 
        public WorkflowTaskTemplate ApproveTaskTemplateId { get; set; }
        [JsonProperty("taskTemplates", Required = Required.Default , NullValueHandling =  NullValueHandling.Ignore)] 
        public ICollection<WorkflowTaskTemplate> TaskTemplates { get; set; }
    }
}
