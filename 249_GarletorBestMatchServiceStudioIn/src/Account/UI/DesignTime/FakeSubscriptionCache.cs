/*
 * Design-time subscription cache. SubscriptionPackage and State are plain auto-properties that
 * keep whatever is assigned, and PackageName is a fixed string. Every other member throws
 * NotImplementedException, including the update, clear and expiry methods, so the cache contents
 * can never change through them.
 */
using System;
using Garletor.ApiClientSdk.StudioBFF.ResponseModels;
using Garletor.BestMatchService.Common.Caches;
using Garletor.BestMatchService.Common.Domain;

namespace Garletor.BestMatchServiceStudioIntegration.Common.Account.UI.DesignTime
{
    internal class FakeSubscriptionCache: ISubscriptionCache
    {
        /// <summary>
        /// This auto-property is null until set and is never filled from any subscription data.
        /// </summary>
        public SubscriptionPackage SubscriptionPackage { get; set; }

        public bool? CanUserTranslate => throw new NotImplementedException();

        public bool HasSubscription => throw new NotImplementedException();

        public bool? IsSubscriptionExpired => throw new NotImplementedException();

        public int RemainingSubscriptionDays => throw new NotImplementedException();

        public DateTime EndDate => throw new NotImplementedException();

        public string PackageName => "Fake Package";

        public string State { get; set; }

        /// <summary>
        /// UpdateCache throws, so a designer cannot fill the cache from a real response.
        /// </summary>
        public void UpdateCache(SubscriptionWithPackageResponse subscription)
        {
            throw new NotImplementedException();
        }

        public void Clear()
        {
            throw new NotImplementedException();
        }

        public void SubscriptionExpired()
        {
            throw new NotImplementedException();
        }
    }
}
