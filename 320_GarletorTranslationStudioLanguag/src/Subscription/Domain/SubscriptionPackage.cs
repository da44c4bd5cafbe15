/*
 * Subscription package holding its benefits, expiry, name and status. Its ProjectCreation flag is
 * derived from the benefits list rather than stored.
 */
using Garletor.Platform.Interfaces.Licensing.Subscription;
using System;
using System.Collections.Generic;
using System.Linq;

namespace Garletor.TranslationStudio.LanguageCloud.Subscription.Domain
{
    internal class SubscriptionPackage : ISubscriptionPackage
    {
        public IList<ISubscriptionBenefit> Benefits { get; set; }
        public bool IsExpired { get; set; }
        public string Name { get; set; }
        public bool ProjectCreation
        {
            get
            {
                // The benefit name is matched ignoring case. SingleOrDefault throws if two
                // benefits share that name, and a null Benefits list also throws. Project creation
                // needs that benefit with a size of exactly 1.
                var projectManagementBenefit = Benefits.SingleOrDefault(benefit => benefit.Name.Equals("project_management", StringComparison.OrdinalIgnoreCase));
                return projectManagementBenefit != null && projectManagementBenefit.Size == 1;
            }
        }
        public PackageStatus Status { get; set; }
    }
}
