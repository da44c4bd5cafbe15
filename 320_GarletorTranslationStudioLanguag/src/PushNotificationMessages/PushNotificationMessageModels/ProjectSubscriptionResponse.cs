/*
 * Response body listing the subscriptions that failed; the list is optional, so a response without
 * it leaves the property null.
 */
using Newtonsoft.Json;
using System.Collections.Generic;

namespace Garletor.TranslationStudio.LanguageCloud.PushNotificationMessages.PushNotificationMessageModels
{
    public class ProjectSubscriptionResponse
    {
        [JsonProperty("unsuccessfulSubscriptions", Required = Required.Default)]
        public IEnumerable<UnsuccessfulSubscription> UnsuccessfulSubscriptions { get; set; }
    }
}
