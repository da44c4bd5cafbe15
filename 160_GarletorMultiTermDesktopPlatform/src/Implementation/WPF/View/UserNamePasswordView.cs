/*
 * Code-behind for the user name and password control; its constructor only calls
 * InitializeComponent, which builds the control from its XAML markup.
 */
namespace Garletor.MultiTerm.Desktop.Platform.ServerConnectionPlugin.Implementation.WPF.View
{
    using System.Windows.Controls;

    /// <summary>
    /// Interaction logic for UserNamePasswordControl.xaml
    /// </summary>
    internal partial class UserNamePasswordView : UserControl
    {
        public UserNamePasswordView()
        {
            InitializeComponent();
        }
    }
}
