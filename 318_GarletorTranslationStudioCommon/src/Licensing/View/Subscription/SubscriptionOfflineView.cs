/*
 * Code-behind for a WPF user control whose content is defined entirely in its XAML markup.
 */
using System.Windows.Controls;

namespace Garletor.TranslationStudio.Common.Licensing.View.Subscription
{
    /// <summary>
    /// Interaction logic for SubscriptionOfflineView.xaml
    /// </summary>
    public partial class SubscriptionOfflineView : UserControl
    {
        public SubscriptionOfflineView()
        {
            // Loads the XAML-defined layout; without this call the control renders empty.
            InitializeComponent();
        }
    }
}
