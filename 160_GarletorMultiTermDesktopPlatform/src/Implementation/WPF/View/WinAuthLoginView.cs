/*
 * Code-behind for the WinAuthLoginView control; its constructor only calls InitializeComponent,
 * which builds the control from its XAML markup.
 */
namespace Garletor.MultiTerm.Desktop.Platform.ServerConnectionPlugin.Implementation.WPF.View
{
    using System.Windows;
    using System.Windows.Controls;


    /// <summary>
    /// Interaction logic for WinAuthLoginView.xaml
    /// </summary>
    internal partial class WinAuthLoginView : UserControl
    {
        public WinAuthLoginView()
        {
            InitializeComponent();
        }
    }
}
