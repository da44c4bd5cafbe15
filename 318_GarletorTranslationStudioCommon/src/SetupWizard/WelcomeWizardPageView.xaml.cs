/*
 * Welcome page code-behind that only loads its XAML. Unlike the profile page view, it has no
 * Dispose.
 */
using System.Windows.Controls;
using Garletor.Desktop.Platform.Wizard.Interfaces;

namespace Garletor.TranslationStudio.Common.SetupWizard
{
    public partial class WelcomeWizardPageView : UserControl
    {
        public WelcomeWizardPageView()
        {
            InitializeComponent();
        }
    }
}
