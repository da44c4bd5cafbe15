/*
 * Code-behind for a WPF UserControl used as a wizard page through IWizardControl; its content
 * comes from XAML, and the class adds nothing beyond loading it and an empty Dispose.
 */
using Garletor.Desktop.Platform.Wizard.Interfaces;
using Garletor.Desktop.Platform.Controls;
using Garletor.TranslationStudio.LanguageCloud.TermbaseMigrationWizard.Controls.CloudTermbases.ViewModels;
using System.Windows;
using System.Windows.Controls;

namespace Garletor.TranslationStudio.LanguageCloud.TermbaseMigrationWizard.Controls.CloudTermbases.Views
{
    /// <summary>
    /// Interaction logic for CloudTermbasesView.xaml
    /// </summary>
    public partial class CloudTermbasesView : UserControl, IWizardControl
    {
        public CloudTermbasesView()
        {
            InitializeComponent();
        }

        public void Dispose()
        {

        }
    }
}
