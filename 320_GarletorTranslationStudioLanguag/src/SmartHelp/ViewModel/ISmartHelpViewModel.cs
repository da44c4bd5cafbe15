/*
 * Internal contract for the help panel's bindable state. It holds the current question, read-only
 * default text and a collection of messages. It has flags for login, entitlement, the send button,
 * the responses viewer and the welcome image. It also has commands for logging in, sending,
 * opening links and showing citations.
 */
using System.Collections.ObjectModel;
using System.Windows.Input;

using Garletor.TranslationStudio.LanguageCloud.SmartHelp.Model;

namespace Garletor.TranslationStudio.LanguageCloud.SmartHelp.ViewModel
{
    internal interface ISmartHelpViewModel
    {
        string CurrentQuestion { get; set; }
        string DefaultText { get; }
        bool IsResponsesViewerVisible { get; set; }
        bool IsSendButtonEnabled { get; set; }
        bool IsLoggedInWithoutEntitlement { get; set; }
        bool IsUserLoggedOn { get; set; }
        bool IsWelcomeImageVisible { get; set; }
        ICommand LogInCommand { get; set; }
        ObservableCollection<SmartHelpModel> Messages { get; set; }
        ICommand OpenLinkCommand { get; set; }
        ICommand SendCommand { get; set; }
        ICommand ShowCitationsCommand { get; set; }
    }
}
