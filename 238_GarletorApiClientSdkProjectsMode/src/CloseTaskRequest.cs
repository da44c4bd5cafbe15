/*
 * Request body for closing a task, with a required outcome string plus optional comment and
 * settings strings.
 */
namespace Garletor.ApiClientSdk.Projects.Models
{
    /// <summary>
    /// Outcome is Required.Always, so serializing with Outcome null throws a
    /// JsonSerializationException and reading JSON without it also throws. A null Comment or
    /// Settings is simply left out.
    /// </summary>
    public class CloseTaskRequest
    {
        /// <summary>
        /// comment
        /// </summary>
        [Newtonsoft.Json.JsonProperty("comment", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public string Comment { get; set; }

        /// <summary>
        /// outcome
        /// </summary>
        [Newtonsoft.Json.JsonProperty("outcome", Required = Newtonsoft.Json.Required.Always)]
        public string Outcome { get; set; }

        /// <summary>
        /// settings
        /// </summary>
        [Newtonsoft.Json.JsonProperty("settings", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public string Settings { get; set; }

    }
}
