using System.Collections.Generic;

namespace Garletor.Platform.Interfaces.Licensing.Subscription
{
    /// <summary>
    /// The package a subscription gives: its benefits and state.
    /// </summary>
    public interface ISubscriptionPackage
    {
        IList<ISubscriptionBenefit> Benefits { get; }

        bool IsExpired { get; }

        string Name { get; }

        /// <summary>
        /// True when the package allows creating projects.
        /// </summary>
        bool ProjectCreation { get; }

        PackageStatus Status { get; }
    }
}
