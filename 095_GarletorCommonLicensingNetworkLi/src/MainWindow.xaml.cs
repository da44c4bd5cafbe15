/*
 * Code-behind for the main window, which loads its XAML and opens the help page through
 * explorer.exe when the help button is clicked.
 */
using System.CodeDom.Compiler;
using System.Diagnostics;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Markup;
using Garletor.Common.Licensing.NetworkLicenseServer.ViewModel;

namespace Garletor.Common.Licensing.NetworkLicenseServer
{
    /// <summary>
    /// Interaction logic for MainWindow.xaml
    /// </summary>
    public partial class MainWindow
    {
        private const string HelpUrl = "http://help.example/LicenseManager2019";

        public MainWindow()
        {
            InitializeComponent();
        }

        private void Help_OnClick(object sender, RoutedEventArgs e)
        {
            // The help address is passed as the argument to explorer.exe rather than started
            // directly.
            System.Diagnostics.Process.Start(new ProcessStartInfo("explorer.exe", HelpUrl));
        }
    }
}
