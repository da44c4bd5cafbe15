/*
 * Describes a subscription package as a name plus a list of named, sized benefits.
 */
using System.Collections.Generic;
using System.Linq;

namespace Garletor.BestMatchService.Common.Domain
{
    public class SubscriptionBenefit
    {
        public string Name { get; set; }

        public long Size { get; set; }
    }

    public class SubscriptionPackage
    {
        public string Name { get; set; }

        public IList<SubscriptionBenefit> Benefits { get; set; }

        /// <summary>
        /// True only when exactly one benefit is named project_management, compared ignoring case,
        /// and its Size is 1. No such benefit gives false, and two such benefits make
        /// SingleOrDefault throw.
        /// </summary>
        public bool ProjectCreation
        {
            get
            {
                var projectCreationBenefit =
                    Benefits.SingleOrDefault(benefit => benefit.Name.Equals("project_management", System.StringComparison.OrdinalIgnoreCase));
                return projectCreationBenefit != null && projectCreationBenefit.Size == 1;
            }
        }
    }
}
