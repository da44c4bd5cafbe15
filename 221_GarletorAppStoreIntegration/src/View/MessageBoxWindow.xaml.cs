/*
 * Code-behind that only loads the window's XAML-defined content.
 */
using System.Windows;

namespace Garletor.AppStoreIntegration.View
{
    public partial class MessageBoxWindow : Window
    {
        public MessageBoxWindow()
        {
            InitializeComponent();
        }
    }
}
