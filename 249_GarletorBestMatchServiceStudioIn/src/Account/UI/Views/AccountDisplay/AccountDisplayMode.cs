/*
 * Names three modes for the account display: selecting an account, no account, or working offline.
 */
namespace Garletor.BestMatchServiceStudioIntegration.Common.Account.UI.Views.AccountDisplay
{
    public enum AccountDisplayMode
    {
        AccountSelection,
        NoAccount,
        WorkOffline
    }
}
