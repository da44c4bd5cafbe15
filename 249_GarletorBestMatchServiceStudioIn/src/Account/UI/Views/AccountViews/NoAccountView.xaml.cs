/*
 * Code-behind for the no-account view; the constructor only loads its markup.
 */
using System.Windows.Controls;

namespace Garletor.BestMatchServiceStudioIntegration.Common.Account.UI.Views.AccountViews
{
    public partial class NoAccountView : UserControl
    {
        public NoAccountView()
        {
            InitializeComponent();
        }
    }
}
