/*
 * Declares a factory of login view models; each one it returns implements IDisposable.
 */
namespace Garletor.BestMatchServiceStudioIntegration.Common.Account.UI.Views
{
    public interface ILoginViewModelFactory
    {
        ILoginViewModel GetLoginViewModel();
    }
}
