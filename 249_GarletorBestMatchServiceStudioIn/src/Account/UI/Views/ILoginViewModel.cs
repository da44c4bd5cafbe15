/*
 * Declares the login window's view model. It holds one view model per page (account list, Auth0
 * sign-in, unsuccessful login), which page is current, and whether a login is running. It also
 * exposes close, help and troubleshooting commands, async checks for IP restriction and view
 * selection, and IDisposable.
 */
using Garletor.BestMatchServiceStudioIntegration.Common.Account.UI.Infrastructure;
using System;
using System.Threading.Tasks;
using System.Windows.Input;

namespace Garletor.BestMatchServiceStudioIntegration.Common.Account.UI.Views
{
    public interface ILoginViewModel : IDisposable
    {
        LoginAccountViewModel AccountsLogin { get; set; }
        LoginAuth0ViewModel Auth0Login { get; set; }
        ICommand CommandClose { get; set; }
        ICommand CommandHavingTroubleSigningIn { get; }
        ICommand CommandHelp { get; }
        IAuthenticationViewModel CurrentPage { get; set; }
        bool IsLoginInProgress { get; set; }
        UnsuccessfulLoginViewModel UnsuccesfulLogin { get; set; }

        Task<bool> IsIpRestrictedAsync();
        Task SelectViewAsync();
    }
}
