/*
 * WPF user control used as a wizard control; its constructor builds the content defined in its
 * XAML.
 */
using System.Windows.Controls;
using Garletor.Desktop.Platform.Wizard.Interfaces;

namespace Garletor.Desktop.Platform.ServerConnectionPlugin.Implementation.WPF.View
{
    internal partial class ServerConnectionView : UserControl, IWizardControl
    {
        public ServerConnectionView()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Has an empty body, so disposing releases nothing.
        /// </summary>
        public void Dispose()
        {
        }
    }
}
