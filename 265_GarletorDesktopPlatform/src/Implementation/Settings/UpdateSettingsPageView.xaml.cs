/*
 * Code-behind for the update settings view, exposing the three update options from its XAML as
 * plain bool properties that read and write each control's IsChecked.
 */
using System.Windows;
using System.Windows.Controls;

namespace Garletor.Desktop.Platform.Implementation.Settings
{
    /// <summary>
    /// Interaction logic for UpdateSettingsPageView.xaml
    /// </summary>
    public partial class UpdateSettingsPageView : UserControl
    {
        public UpdateSettingsPageView()
        {
            InitializeComponent();
        }

        public bool AutomaticallyCheckForUpdatesChecked
        {
            // IsChecked is a nullable bool and .Value throws InvalidOperationException when it is
            // null, so each getter assumes the control is never indeterminate.
            get { return _automaticallyCheckForUpdatesOption.IsChecked.Value; }
            set { _automaticallyCheckForUpdatesOption.IsChecked = value; }
        }
        public bool AutomaticallyDownloadUpdateOptionChecked
        {
            get { return _automaticallyDownloadUpdatesOption.IsChecked.Value; }
            set { _automaticallyDownloadUpdatesOption.IsChecked = value; }
        }

        public bool ManuallyCheckForUpdatesOptionChecked
        {
            get { return _manuallyCheckForUpdatesOption.IsChecked.Value; }
            set { _manuallyCheckForUpdatesOption.IsChecked = value; }
        }
    }
}
