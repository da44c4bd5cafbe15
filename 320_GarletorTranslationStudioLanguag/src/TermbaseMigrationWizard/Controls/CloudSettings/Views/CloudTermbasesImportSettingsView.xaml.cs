/*
 * Code-behind for a WPF Window whose whole layout comes from its XAML markup; the class adds no
 * logic of its own.
 */
using Garletor.TranslationStudio.LanguageCloud.TermbaseMigrationWizard.Controls.CloudSettings.ViewModels;
using System.Windows;

namespace Garletor.TranslationStudio.LanguageCloud.TermbaseMigrationWizard.Controls.CloudSettings.Views
{
    /// <summary>
    /// Interaction logic for CloudTermbasesImportSettingsView.xaml
    /// </summary>
    public partial class CloudTermbasesImportSettingsView : Window
    {
        public CloudTermbasesImportSettingsView()
        {
            // Loads the markup and creates its named elements, which do not exist before this
            // returns.
            InitializeComponent();
        }
    }
}
