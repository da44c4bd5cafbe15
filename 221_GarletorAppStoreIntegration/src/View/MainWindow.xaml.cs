/*
 * Loads the main window's XAML and, when the window unloads, disposes its data context if that
 * context implements IDisposable.
 */
using System;
using System.Windows;

namespace Garletor.AppStoreIntegration.View
{
    public partial class MainWindow : Window
    {
        public MainWindow()
        {
            InitializeComponent();
        }

        private void Window_Unloaded(object sender, RoutedEventArgs e)
        {
            // Contexts that are null or not disposable are left alone.
            if (DataContext is IDisposable viewModel)
            {
                viewModel.Dispose();
            }
        }
    }
}
