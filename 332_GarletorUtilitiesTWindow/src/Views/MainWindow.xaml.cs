using System;
using System.ComponentModel;
using System.IO;
using System.Windows;
using Garletor.Utilities.TWindow.Properties;
using Garletor.Utilities.TWindow.ViewModels;

namespace Garletor.Utilities.TWindow.Views
{
    /// <summary>
    /// TWindow's main window: the source and target segment, the matches and the commands over them.
    /// Its settings (providers, search settings, fonts, window size) are read when it opens and written
    /// when it closes.
    /// </summary>
    public partial class MainWindow : Window
    {
        private static readonly string SettingsPath = Path.Combine(
            Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), "Garletor", "TWindow", "TWindowSettings.xml");

        private readonly MainViewModel _viewModel;

        public MainWindow()
        {
            InitializeComponent();
            if (File.Exists(SettingsPath))
            {
                DataProvider.Instance.Deserialize(SettingsPath);
            }

            _viewModel = new MainViewModel { Window = this };
            DataContext = _viewModel;
            maximizeImage.Source = Properties.Resources.maximize.ToBitmapSource();
            dragBorder.MouseLeftButtonDown += (sender, e) => DragMove();
        }

        private void Window_Loaded(object sender, RoutedEventArgs e)
        {
            Width = DataProvider.Instance.WindowSize.X;
            Height = DataProvider.Instance.WindowSize.Y;
            Topmost = DataProvider.Instance.AlwaysOnTop;
            sourceRichBox.Focus();
        }

        private void Window_Closing(object sender, CancelEventArgs e)
        {
            DataProvider.Instance.WindowSize = new Point(Width, Height);
            Directory.CreateDirectory(Path.GetDirectoryName(SettingsPath));
            DataProvider.Instance.Serialize(SettingsPath);
        }
    }
}
