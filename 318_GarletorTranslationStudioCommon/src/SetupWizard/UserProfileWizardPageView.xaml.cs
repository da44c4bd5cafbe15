/*
 * Code-behind for the user profile wizard page. It only loads its XAML, and Dispose does nothing.
 */
using System.Windows.Controls;
using Garletor.Desktop.Platform.Wizard.Interfaces;

namespace Garletor.TranslationStudio.Common.SetupWizard
{
    public partial class UserProfileWizardPageView : UserControl, IWizardControl
    {
        public UserProfileWizardPageView()
        {
            InitializeComponent();
        }

        public void Dispose() { }
    }
}
