/*
 * Code-behind for the length verification settings view; its constructor only loads the
 * XAML-defined layout.
 */
using System.Windows.Controls;

namespace Garletor.Verification.QAChecker.SettingsUI.LengthVerification
{
    /// <summary>
    /// Interaction logic for LengthVerificationView.xaml
    /// </summary>
    public partial class LengthVerificationView : UserControl, IQAVerificationView
    {
        public LengthVerificationView()
        {
            InitializeComponent();
        }
    }
}
