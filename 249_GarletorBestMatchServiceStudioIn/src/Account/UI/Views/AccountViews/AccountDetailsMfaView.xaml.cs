/*
 * Code-behind for the MFA account details view; its constructor only loads the XAML-defined
 * content through InitializeComponent.
 */
using System.Windows.Controls;

namespace Garletor.BestMatchServiceStudioIntegration.Common.Account.UI.Views.AccountViews
{
    /// <summary>
    /// Interaction logic for AccountDetailsMfaView.xaml
    /// </summary>
    public partial class AccountDetailsMfaView : UserControl
    {
        public AccountDetailsMfaView()
        {
            InitializeComponent();
        }
    }
}
