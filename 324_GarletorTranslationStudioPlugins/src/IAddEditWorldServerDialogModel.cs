using System.ComponentModel;
using Garletor.TranslationStudio.Plugins.WorldServerTranslationProvider.Api;

namespace Garletor.TranslationStudio.Plugins.WorldServerTranslationProvider.UI
{
    /// <summary>
    /// Contract for the add/edit server dialog; it declares PropertyChanged itself rather than
    /// inheriting INotifyPropertyChanged.
    /// </summary>
    internal interface IAddEditWorldServerDialogModel
    {
        event PropertyChangedEventHandler PropertyChanged;

        WorldServerAccount Account { get; set; } // Account to edit

        bool StoreCredentials  { get; set; }       // Store the credentials with the account
    }
}
