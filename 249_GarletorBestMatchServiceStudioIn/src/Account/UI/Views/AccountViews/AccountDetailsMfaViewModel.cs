/*
 * Holds the state of the MFA account details page: a change-notifying busy flag and a command slot
 * that is assigned from outside.
 */
using System.Windows.Input;
using Garletor.Desktop.Platform.MVVM;

namespace Garletor.BestMatchServiceStudioIntegration.Common.Account.UI.Views.AccountViews
{
    public class AccountDetailsMfaViewModel : ValidationViewModelBase, IAccountDetailsViewModel
    {
        public bool IsDataRetrievalInProgress
        {
            get => Get<bool>();
            set => Set(value);
        }

        public ICommand MfaLoginCommand { get; set; }
    }
}
