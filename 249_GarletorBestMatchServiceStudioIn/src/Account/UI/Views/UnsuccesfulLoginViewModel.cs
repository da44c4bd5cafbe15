/*
 * An empty page model that LoginViewModel shows as CurrentPage after a failed account login.
 */
using Garletor.BestMatchServiceStudioIntegration.Common.Account.UI.Infrastructure;

namespace Garletor.BestMatchServiceStudioIntegration.Common.Account.UI.Views
{
    public class UnsuccesfulLoginViewModel : IAuthenticationViewModel
    {
    }
}
