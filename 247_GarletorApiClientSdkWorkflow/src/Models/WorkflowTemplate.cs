/*
 * Carries a workflow template as the service's JSON describes it. Every property is optional when
 * read, and a null property is left out of the written JSON, so a partly filled instance writes
 * only the fields that are set.
 */
using System.Collections.Generic;
using Newtonsoft.Json;

namespace Garletor.ApiClientSdk.Workflow.Models
{
    /// <summary>
    /// The template a workflow was made from: its phases and task templates.
    /// </summary>
    public class WorkflowTemplate
    {
        [JsonProperty("id", Required = Required.Default , NullValueHandling =  NullValueHandling.Ignore)] 
        public string Id { get; set; }
        [JsonProperty("description", Required = Required.Default , NullValueHandling =  NullValueHandling.Ignore)] 
        public string Description { get; set; }
        [JsonProperty("name", Required = Required.Default , NullValueHandling =  NullValueHandling.Ignore)] 
        public string Name { get; set; }
        [JsonProperty("key", Required = Required.Default , NullValueHandling =  NullValueHandling.Ignore)] 
        public string Key { get; set; }
        /// <summary>
        /// No initializer sets the collections, so Phases, TaskTemplates and Path are null rather
        /// than empty when the JSON lacks their keys. Check them before iterating.
        /// </summary>
        [JsonProperty("phases", Required = Required.Default , NullValueHandling =  NullValueHandling.Ignore)] 
        public ICollection<Phases> Phases { get; set; }
        [JsonProperty("taskTemplates", Required = Required.Default , NullValueHandling =  NullValueHandling.Ignore)] 
        public ICollection<WorkflowTaskTemplate> TaskTemplates { get; set; }
        [JsonProperty("location", Required = Required.Default , NullValueHandling =  NullValueHandling.Ignore)] 
        public string Location { get; set; }
        [JsonProperty("path", Required = Required.Default , NullValueHandling =  NullValueHandling.Ignore)] 
        public ICollection<PathPartOutput> Path { get; set; }
    }
}
