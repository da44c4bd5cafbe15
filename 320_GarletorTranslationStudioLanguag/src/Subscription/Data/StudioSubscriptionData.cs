/*
 * Data holder for a Studio user's subscription state: user, tenant and instance identifiers,
 * entitlement ids, status, grace period, session duration and a target-language quota that may be
 * null.
 */
using System.Collections.Generic;

namespace Garletor.TranslationStudio.LanguageCloud.Subscription.Data
{
    internal class StudioSubscriptionData
    {
        public string UserId { get; set; }
        public string TenantId { get; set; }
        public string TenantFriendlyName { get; set; }
        public string StudioInstanceId { get; set; }
        public string LCEntitlementId { get; set; }
        public IList<string> StudioEntitlements { get; set; }
        public SubscriptionStatus Status { get; set; }
        public double GracePeriod { get; set; }
        public int SessionDuration { get; set; }
        public int? TargetLanguagesQuota { get; set; }
    }
}
