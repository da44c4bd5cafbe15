/*
 * Code-behind for a wizard page that loads its XAML layout and holds no state or logic of its own.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using Garletor.Desktop.Platform.Wizard.Interfaces;
using System.Windows.Threading;

namespace Garletor.TranslationStudio.UI.UserProfile.Views
{
    /// <summary>
    /// Interaction logic for SelectUserProfileWizardPageView.xaml
    /// </summary>
    public partial class SelectUserProfileWizardPageView : UserControl, IWizardControl
    {
        public SelectUserProfileWizardPageView()
        {
            // The XAML content is built here, and named elements stay unavailable until this call
            // completes.
            InitializeComponent();
        }
        #region IDisposable Members

        /// <summary>
        /// No resources are held, so this Dispose does nothing.
        /// </summary>
        public void Dispose()
        {
        }

        #endregion
    }
}
