using Newtonsoft.Json;
using System.Collections.Generic;

namespace Garletor.ApiClientSdk.AccountUsers.Model
{
    /// <summary>
    /// An account user profile object represents additional information that can be set on an account user e.g. Daily task domain, provided services, allocated languages.
    /// </summary>
    public class AccountUserProfileTo
    {

        /// <summary>
        /// Set when the given account user should see his new tasks assigned for the day. The ISO time is used therefore the property should not be set to the user&#xFFFD;s local time but to the client&#xFFFD;s time zone. Defaults to midnight in the client&#xFFFD;s timezone.
        /// </summary>
        [JsonProperty(PropertyName = "startOfDay", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public int? StartOfDay { get; set; }

        /// <summary>
        /// Set when to consider the given account user&#x2019;s task expired. is also used as an indication for the deadline. The ISO time is used therefore the property should not be set to the user&#x2019;s local time but to the client&#x2019;s time zone. Defaults to midnight in the client&#x2019;s timezone
        /// </summary>
        [JsonProperty(PropertyName = "endOfDay", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public int? EndOfDay { get; set; }

        /// <summary>
        /// A set of services that can be allocated to an account user. Used when the allocation or access is limited to only a subset of services/language combinations, typically a single language that is formed by the Cartesian product of the source and target languages.
        /// </summary>
        [JsonProperty(PropertyName = "services", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public ICollection<ProvidedServiceTo> Services { get; set; }

        /// <summary>
        /// If set the tasks that are allocated or can be allocated to the given account user have domains that relate to one of the domain entries in the set
        /// </summary>
        [JsonProperty(PropertyName = "domains", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public ICollection<string> Domains { get; set; }

    }
}
