/*
 * Pairs a subscription's display name and active flag with its list of entitlements.
 */
using Garletor.ApiClientSdk.StudioBFF.ResponseModels;
using System.Collections.Generic;

namespace Garletor.ApiClientSdk.StudioBFF.ResponseModels
{
    public class SubscriptionWithPackageResponse
    {
        /// <summary>
        /// Nothing here initializes this list, so it stays null until assigned.
        /// </summary>
        public IList<Entitlement> Entitlements { get; set; }
        public string DisplayName { get; set; }
        public bool IsActive { get; set; }
    }
}
