/*
 * Describes a task template: its name and description, the task type and phase it belongs to by
 * id, and two nullable flags. VendorTemplate uses it both in its three named slots and in its
 * list.
 */
using Newtonsoft.Json;

namespace Garletor.ApiClientSdk.Workflow.Models
{
    public class WorkflowTaskTemplate
    {
        [JsonProperty("description", Required = Required.Default , NullValueHandling =  NullValueHandling.Ignore)] 
        public string Description { get; set; }
        [JsonProperty("name", Required = Required.Default , NullValueHandling =  NullValueHandling.Ignore)] 
        public string Name { get; set; }
        [JsonProperty("id", Required = Required.Default , NullValueHandling =  NullValueHandling.Ignore)] 
        public string Id { get; set; }
        /// <summary>
        /// Nullable flag, so a missing value stays null; callers must not read null as false.
        /// </summary>
        [JsonProperty("requiresAssignment", Required = Required.Default , NullValueHandling =  NullValueHandling.Ignore)] 
        public bool? RequiresAssignment { get; set; }
        [JsonProperty("taskTypeId", Required = Required.Default , NullValueHandling =  NullValueHandling.Ignore)] 
        public string TaskTypeId { get; set; }
        [JsonProperty("phaseId", Required = Required.Default , NullValueHandling =  NullValueHandling.Ignore)] 
        public string PhaseId { get; set; }
        /// <summary>
        /// CanSkip on a template and IsSkipped on a task configuration are separate fields, and
        /// nothing in this code checks one against the other.
        /// </summary>
        [JsonProperty("canSkip", Required = Required.Default , NullValueHandling =  NullValueHandling.Ignore)] 
        public bool? CanSkip { get; set; }
    }
}
