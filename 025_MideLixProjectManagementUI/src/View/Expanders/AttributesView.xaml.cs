/*
 * Code-behind for AttributesView; the constructor only loads its XAML content.
 */
using System.Windows;
using System.Windows.Controls;

namespace MideLix.ProjectManagement.UI.View.Expanders
{
    public partial class AttributesView : UserControl
    {
        public AttributesView()
        {
            InitializeComponent();
        }
    }
}
