/*
 * Code-behind for the work-offline view; the constructor only loads its markup.
 */
using System.Windows.Controls;

namespace Garletor.BestMatchServiceStudioIntegration.Common.Account.UI.Views.AccountViews
{
    public partial class WorkOfflineView : UserControl
    {
        public WorkOfflineView()
        {
            InitializeComponent();
        }
    }
}
