/*
 * Code-behind for the normal account details view; the constructor only builds the content
 * declared in its XAML markup.
 */
using System.Windows.Controls;

namespace Garletor.BestMatchServiceStudioIntegration.Common.Account.UI.Views.AccountViews
{
    /// <summary>
    /// Interaction logic for AccountDetailsNormalView.xaml
    /// </summary>
    public partial class AccountDetailsNormalView : UserControl
    {
        public AccountDetailsNormalView()
        {
            InitializeComponent();
        }
    }
}
