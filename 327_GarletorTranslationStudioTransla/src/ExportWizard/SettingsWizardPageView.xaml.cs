/*
 * Code-behind for the export settings page view; it only loads the layout defined in XAML.
 */
using System.Windows.Controls;

namespace Garletor.TranslationStudio.TranslationMemoryManager.ExportWizard
{
    /// <summary>
    /// Interaction logic for SettingsWizardPageView.xaml
    /// </summary>
    public partial class SettingsWizardPageView : UserControl
    {
        public SettingsWizardPageView()
        {
            InitializeComponent();
        }
    }
}
