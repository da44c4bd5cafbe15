/*
 * Code-behind for the user profiles view; it only loads the XAML component and holds no logic of
 * its own.
 */
using System.Windows;
using System.Windows.Controls;

namespace Garletor.Desktop.Platform.Implementation.Settings
{
    /// <summary>
    /// Interaction logic for UserProfilesView.xaml
    /// </summary>
    public partial class UserProfilesView : UserControl
    {
        public UserProfilesView()
        {
            InitializeComponent();
        }
    }
}
