using System.Windows;
namespace Garletor.MultiTerm.Client.UI.WPF.Reorganization {
    /// <summary>
    /// Interaction logic for WizardDialogBox.xaml
    /// </summary>
    public partial class NavigationWindow : System.Windows.Navigation.NavigationWindow {
        /// <summary>
        /// WizardDialogBox derives from this class and calls InitializeComponent itself.
        /// </summary>
        public NavigationWindow() {
        }
    }
}
