using System.Windows;

namespace Garletor.Utilities.TWindow.Views
{
    /// <summary>
    /// Interaction logic for WaitingWindow.xaml
    /// </summary>
    public partial class WaitingWindow : Window
    {
        /// <summary>
        /// Only hosts the loading animation declared in XAML; it has no logic of its own.
        /// </summary>
        public WaitingWindow()
        {
            InitializeComponent();
        }
    }
}
