/*
 * Code-behind for the authentication wizard page's view; it only loads the XAML layout, and its
 * data context is set by the page that creates it.
 */
using System.CodeDom.Compiler;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media.Animation;
using Garletor.MultiTerm.Desktop.Platform.Wizard.Interfaces;

namespace Garletor.MultiTerm.Desktop.Platform.ServerConnectionPlugin.Implementation.WPF.View
{
    /// <summary>
    /// Interaction logic for AuthenticationView.xaml
    /// </summary>
    partial class AuthenticationView : IWizardControl
    {
        #region Constructor

        public AuthenticationView()
        {
            InitializeComponent();
        }

        #endregion

        #region IWizardControl Members

        /// <summary>
        /// Holds nothing that needs releasing; the method exists to satisfy IWizardControl.
        /// </summary>
        public void Dispose()
        {
            
        }

        #endregion
    }
}
