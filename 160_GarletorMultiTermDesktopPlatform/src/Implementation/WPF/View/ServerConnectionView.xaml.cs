/*
 * Code-behind for the server-details wizard page's view; it only loads the XAML layout and relies
 * on the page to set its data context.
 */
using System.CodeDom.Compiler;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Markup;
using Garletor.MultiTerm.Desktop.Platform.Wizard.Interfaces;

namespace Garletor.MultiTerm.Desktop.Platform.ServerConnectionPlugin.Implementation.WPF.View
{
    /// <summary>
    /// Interaction logic for ServerConnectionView.xaml
    /// </summary>
    partial class ServerConnectionView : IWizardControl
    {
        #region Constructor
        public ServerConnectionView()
        {
            InitializeComponent();
        }

        #endregion

        #region IWizardControl Members

        /// <summary>
        /// Has no resources to release.
        /// </summary>
        public void Dispose()
        {
            
        }

        #endregion
    }
}
