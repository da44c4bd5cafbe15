/*
 * Code-behind for a wizard page whose layout comes entirely from its XAML markup, adding no
 * behavior beyond loading it.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using Garletor.Desktop.Platform.Wizard.Interfaces;
using System.Windows.Threading;

namespace Garletor.TranslationStudio.UI.UserProfile.Views
{
    /// <summary>
    /// Interaction logic for BackupWizardPageView.xaml
    /// </summary>
    public partial class BackupWizardPageView : UserControl, IWizardControl
    {
        public BackupWizardPageView()
        {
            // InitializeComponent loads the XAML layout, so named elements exist only after this
            // call.
            InitializeComponent();
        }
        #region IDisposable Members

        /// <summary>
        /// Empty body, so disposing this page releases nothing.
        /// </summary>
        public void Dispose()
        {
        }

        #endregion
    }
}
