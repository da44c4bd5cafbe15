/*
 * Code-behind for a WPF view; all content comes from the paired XAML.
 */
using System.Windows.Controls;

namespace Garletor.TranslationStudio.ProjectManagement.Settings.ScanSettings
{
    /// <summary>
    /// Interaction logic for ScanSettingsPageView.xaml
    /// </summary>
    public partial class ScanSettingsPageView : UserControl
    {
        public ScanSettingsPageView()
        {
            // Named XAML elements are only set after this call.
            InitializeComponent();
        }
    }
}
