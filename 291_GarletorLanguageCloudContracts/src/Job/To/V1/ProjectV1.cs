/*
 * V1 project record built on the shared record fields, adding a name, description, state, untyped
 * state history, price, auto-accept flag and callback URL.
 */
using System.Collections;
using Newtonsoft.Json;

namespace Garletor.LanguageCloud.Contracts.Job.To.V1
{
    public class ProjectV1 : BaseTransferObjectEntity
    {
        [JsonProperty(PropertyName = "description")]
        public string Description { get; set; }

        [JsonProperty(PropertyName = "projectName")]
        public string ProjectName { get; set; }

        [JsonProperty(PropertyName = "currentState")]
        public ProjectStateEnumV1 CurrentState { get; set; }

        [JsonProperty(PropertyName = "stateHistory")]
        public IList StateHistory { get; set; }

        [JsonProperty(PropertyName = "price")]
        public long Price { get; set; }

        /// <summary>
        /// The key here is autoAcceptProject, but the create request uses autoAccept, so the two
        /// keys do not map onto each other automatically.
        /// </summary>
        [JsonProperty(PropertyName = "autoAcceptProject")]
        public bool AutoAcceptProject { get; set; }

        [JsonProperty(PropertyName = "notificationCallbackURL")]
        public string NotificationCallbackURL { get; set; }
    }
}
