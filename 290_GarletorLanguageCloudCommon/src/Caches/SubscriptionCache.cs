/*
 * Caches the subscription object that HelperApiClient returns. ApiContext.RefreshSession reloads
 * it after a new session is obtained. IsSubscriptionExpired reads the object's expired flag and
 * returns null while nothing is loaded.
 */
using System;
using Garletor.LanguageCloud.Common;
using Garletor.LanguageCloud.Common.Domain;
using Newtonsoft.Json;

namespace Garletor.LanguageCloud.Common.Caches
{
    public class SubscriptionCache : ISubscriptionCache
    {
        public dynamic Subscription
        {
            get;
            set;
        }

        public bool? IsSubscriptionExpired
        {
            get
            {
                // Null means unknown: either no object is loaded or it has no subscription value.
                if (Subscription == null || Subscription.subscription == null)
                {
                    return null;
                }

                return Subscription.subscription.expired;
            }
        }

        public void Clear()
        {
            Subscription = null;
        }

        public void Refresh()
        {
            var helper = new HelperApiClient();
            Subscription = helper.GetSubscriptionObj(String.Empty);
        }
    }
}
