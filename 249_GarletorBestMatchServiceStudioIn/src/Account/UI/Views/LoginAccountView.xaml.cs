/*
 * Code-behind that only loads the XAML layout of the account view.
 */
namespace Garletor.BestMatchServiceStudioIntegration.Common.Account.UI.Views
{
  public partial class LoginAccountView : System.Windows.Controls.UserControl
  {
    public LoginAccountView()
    {
      InitializeComponent();
    }
  }
}
