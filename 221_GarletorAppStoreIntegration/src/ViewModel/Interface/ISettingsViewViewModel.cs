/*
 * Internal view-model contract with a single URI validation check.
 */
namespace Garletor.AppStoreIntegration.ViewModel.Interface
{
    interface ISettingsViewViewModel
    {
        bool IsValidUri(string uri);
    }
}
