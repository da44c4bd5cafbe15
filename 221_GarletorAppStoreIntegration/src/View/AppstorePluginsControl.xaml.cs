/*
 * Code-behind for a WPF user control. Its constructor only builds the layout declared in XAML and
 * adds no behaviour of its own.
 */
using PluginManagement.Service;
using Garletor.AppStoreIntegration.Service.Interface;
using Garletor.AppStoreIntegration.ViewModel.Interface;
using Garletor.Platform.UI.Extensions;
using System.Windows;
using System.Windows.Controls;

namespace Garletor.AppStoreIntegration.View
{
    public partial class AppstorePluginsControl : UserControl
    {
        public AppstorePluginsControl()
        {
            InitializeComponent();
        }
    }
}
