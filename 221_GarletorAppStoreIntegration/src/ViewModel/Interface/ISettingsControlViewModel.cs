/*
 * An internal contract with one check that decides whether a string is a valid URI.
 */
namespace Garletor.AppStoreIntegration.ViewModel.Interface
{
    internal interface ISettingsControlViewModel
    {
        bool IsValidUri(string uri);
    }
}
