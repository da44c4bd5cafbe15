/*
 * Code-behind for a wizard page whose content and layout are defined solely in its XAML markup.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using Garletor.Desktop.Platform.Wizard.Interfaces;
using System.Windows.Threading;

namespace Garletor.TranslationStudio.UI.UserProfile.Views
{
    /// <summary>
    /// Interaction logic for ExportWizardPageView.xaml
    /// </summary>
    public partial class ExportWizardPageView : UserControl, IWizardControl
    {
        public ExportWizardPageView()
        {
            // InitializeComponent builds the XAML content, so named elements exist only after it
            // runs.
            InitializeComponent();
        }
        #region IDisposable Members

        /// <summary>
        /// Empty body, so disposing this page frees no resources.
        /// </summary>
        public void Dispose()
        {
        }

        #endregion
    }
}
