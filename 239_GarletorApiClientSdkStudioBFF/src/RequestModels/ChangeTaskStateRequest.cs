/*
 * Builds the body that moves a set of tasks to a state, with the outcome chosen.
 */
using Newtonsoft.Json;
using System.Collections.Generic;

namespace Garletor.ApiClientSdk.StudioBFF.Models
{
    /// <summary>
    /// Moves tasks to another state (accept, reject, complete…), with the outcome chosen.
    /// </summary>
    public class ChangeTaskStateRequest
    {
        /// <summary>
        /// Task ids as strings; a null list is left out of the JSON, and an empty one is sent as
        /// [].
        /// </summary>
        [JsonProperty("taskIds", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public List<string> TaskIds { get; set; }

        /// <summary>
        /// Nullable, so a request without a state omits the key rather than sending a default
        /// state.
        /// </summary>
        [JsonProperty("taskState", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public TaskState? TaskState { get; set; }

        [JsonProperty("taskOutcome", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public TaskOutcome TaskOutcome { get; set; }
    }
}
