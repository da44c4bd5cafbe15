/*
 * V2 project record with the same keys as ProjectV1, except that currentState uses
 * ProjectStateEnumV2.
 */
using System.Collections;
using Newtonsoft.Json;

namespace Garletor.LanguageCloud.Contracts.Job.To.V2
{
    public class ProjectV2 : BaseTransferObjectEntity
    {
        [JsonProperty(PropertyName = "description")]
        public string Description { get; set; }

        [JsonProperty(PropertyName = "projectName")]
        public string ProjectName { get; set; }

        [JsonProperty(PropertyName = "currentState")]
        public ProjectStateEnumV2 CurrentState { get; set; }

        /// <summary>
        /// stateHistory is untyped, so its entries come back as plain objects.
        /// </summary>
        [JsonProperty(PropertyName = "stateHistory")]
        public IList StateHistory { get; set; }

        /// <summary>
        /// Price is a long with no formatted form in this class; formatted project amounts come in
        /// ProjectPaymentDetails.
        /// </summary>
        [JsonProperty(PropertyName = "price")]
        public long Price { get; set; }

        [JsonProperty(PropertyName = "autoAcceptProject")]
        public bool AutoAcceptProject { get; set; }

        [JsonProperty(PropertyName = "notificationCallbackURL")]
        public string NotificationCallbackURL { get; set; }
    }
}
