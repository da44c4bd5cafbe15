/*
 * Code-behind for CustomAttributesView, whose constructor only loads the XAML-defined layout with
 * no added logic.
 */
using System.Windows;
using System.Windows.Controls;
using MideLix.ProjectManagement.UI.ViewModel.Expanders;

namespace MideLix.ProjectManagement.UI.View.Expanders
{
    public partial class CustomAttributesView : UserControl
    {
        public CustomAttributesView()
        {
            InitializeComponent();
        }
    }
}
