/*
 * Builds view models for design-time use. GetAccountDetailsNormal returns a normal account details
 * model preset with a package flag and a placeholder package name, and GetAccountDetailsMfa
 * returns an empty MFA details model.
 */
using System.Diagnostics.CodeAnalysis;
using Garletor.BestMatchServiceStudioIntegration.Common.Account.UI.Views.AccountViews;
using Garletor.Desktop.Platform.Services;

namespace Garletor.BestMatchServiceStudioIntegration.Common.Account.UI.DesignTime
{
    [ExcludeFromCodeCoverage]
    public static class FakeAccountDetailsFactory
    {
        public static AccountDetailsNormalViewModel GetAccountDetailsNormal(IEventAggregator eventAggregator)
        {
            return new AccountDetailsNormalViewModel(eventAggregator)
            {
                HasPackage = true,
                SubscriptionPackageName = "Design Time Fake Package"
            };
        }

        public static AccountDetailsMfaViewModel GetAccountDetailsMfa()
        {
            return new AccountDetailsMfaViewModel();
        }
    }
}
