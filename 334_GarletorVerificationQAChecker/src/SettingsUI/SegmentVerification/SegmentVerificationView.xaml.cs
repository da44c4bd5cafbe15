/*
 * Code-behind for the segment verification view; it only loads its XAML layout, and the page sets
 * its data context.
 */
using Garletor.Desktop.Platform.MVVM;
using System.Windows.Controls;

namespace Garletor.Verification.QAChecker.SettingsUI.SegmentVerification
{
    /// <summary>
    /// Interaction logic for SegmentVerificationView.xaml
    /// </summary>
    public partial class SegmentVerificationView : UserControl, IQAVerificationView
    {
        public SegmentVerificationView()
        {
            InitializeComponent();
        }
    }
}
