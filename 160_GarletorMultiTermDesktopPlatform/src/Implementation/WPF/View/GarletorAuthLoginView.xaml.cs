/*
 * Code-behind for a login user control that only loads its XAML layout and holds no state or logic
 * of its own.
 */
using System.Windows.Controls;

namespace Garletor.MultiTerm.Desktop.Platform.ServerConnectionPlugin.Implementation.WPF.View
{
    /// <summary>
    /// Interaction logic for GarletorAuthLoginView.xaml
    /// </summary>
    partial class GarletorAuthLoginView : UserControl
    {
        #region Constructor
        public GarletorAuthLoginView()
        {
            InitializeComponent();
        }
        #endregion
    }
}
