/*
 * Code-behind for the failed-login view. A hyperlink in the view opens its target by passing the
 * link's URI text to Process.Start.
 */
using System.Windows.Controls;
using System.Windows.Navigation;

namespace Garletor.BestMatchServiceStudioIntegration.Common.Account.UI.Views
{
    public partial class UnsuccessfulLoginView : UserControl
    {
        public UnsuccessfulLoginView()
        {
            InitializeComponent();
        }

        private void Hyperlink_RequestNavigate(object sender, RequestNavigateEventArgs e)
        {
            System.Diagnostics.Process.Start(e.Uri.ToString());
        }
    }
}
