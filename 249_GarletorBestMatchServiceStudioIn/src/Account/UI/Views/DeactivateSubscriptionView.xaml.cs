/*
 * Code-behind for the deactivate-subscription user control; it only loads its XAML.
 */
using System.Windows.Controls;

namespace Garletor.BestMatchServiceStudioIntegration.Common.Account.UI.Views
{
    public partial class DeactivateSubscriptionView : UserControl
    {
        public DeactivateSubscriptionView()
        {
            InitializeComponent();
        }
    }
}
