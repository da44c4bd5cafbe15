/*
 * Adapts a BFF subscription response to ISubscriptionWithPackageResponse by copying its display
 * name and active flag and turning each entitlement into a SubscriptionBenefit. The mapping
 * constructor does not set Status. The parameterless constructor leaves every property for the
 * caller to fill.
 */
using System.Collections.Generic;
using System.Linq;
using Garletor.ApiClientSdk.StudioBFF.ResponseModels;
using Garletor.Platform.Interfaces.Licensing.Subscription;

namespace Garletor.TranslationStudio.LanguageCloud.Subscription.Domain
{
    internal class SubscriptionWithPackageResponseAdapter : ISubscriptionWithPackageResponse
    {
        public SubscriptionWithPackageResponseAdapter() { }
        public SubscriptionWithPackageResponseAdapter(SubscriptionWithPackageResponse subscriptionResponse)
        {
            this.DisplayName = subscriptionResponse.DisplayName;
            this.IsActive = subscriptionResponse.IsActive;
            // A null entitlement list stays null. Otherwise the projection is lazy, so new benefit
            // objects are built each time Entitlements is enumerated.
            this.Entitlements = subscriptionResponse.Entitlements == null ? null : subscriptionResponse.Entitlements
                .Select(e => new SubscriptionBenefit
                {
                    Name = e.Name,
                    Size = e.Size
                })
                .Cast<ISubscriptionBenefit>();
        }
        public string DisplayName { get; set; }
        public IEnumerable<ISubscriptionBenefit> Entitlements { get; set; }
        public bool IsActive { get; set; }
        public PackageStatus Status { get; set; }
    }
}
