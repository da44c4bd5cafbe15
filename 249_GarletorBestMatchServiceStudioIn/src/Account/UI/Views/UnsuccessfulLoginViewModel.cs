/*
 * An empty IAuthenticationViewModel implementation with no members of its own.
 */
using Garletor.BestMatchServiceStudioIntegration.Common.Account.UI.Infrastructure;

namespace Garletor.BestMatchServiceStudioIntegration.Common.Account.UI.Views
{
    public class UnsuccessfulLoginViewModel : IAuthenticationViewModel
    {
    }
}
