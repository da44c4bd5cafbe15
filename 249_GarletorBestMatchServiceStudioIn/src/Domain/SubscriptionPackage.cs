/*
 * Named subscription package with its benefit list.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Garletor.Platform.Interfaces.Licensing.Subscription;

namespace Garletor.BestMatchServiceStudioIntegration.Common.Domain;

public class SubscriptionPackage : ISubscriptionPackage
{
    public string Name { get; set; }

    public IList<ISubscriptionBenefit> Benefits { get; set; }

    /// <summary>
    /// True only when exactly one benefit named project_management, in any case, has Size 1. Two
    /// such benefits make SingleOrDefault throw.
    /// </summary>
    public bool ProjectCreation => Benefits.SingleOrDefault(benefit => benefit.Name.Equals("project_management", StringComparison.OrdinalIgnoreCase))?.Size == 1;
}
