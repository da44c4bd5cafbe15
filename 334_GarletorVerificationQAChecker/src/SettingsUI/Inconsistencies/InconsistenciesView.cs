/*
 * Code-behind for the inconsistencies settings view; the constructor only loads the XAML-defined
 * layout.
 */
using System.Windows.Controls;

namespace Garletor.Verification.QAChecker.SettingsUI.Inconsistencies
{
    /// <summary>
    /// Interaction logic for InconsistenciesView.xaml
    /// </summary>
    public partial class InconsistenciesView : UserControl, IQAVerificationView
    {
        public InconsistenciesView()
        {
            InitializeComponent();
        }
    }
}
