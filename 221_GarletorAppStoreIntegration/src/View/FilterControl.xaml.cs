/*
 * Code-behind that only loads this control's XAML-defined content.
 */
using System.Windows.Controls;

namespace Garletor.AppStoreIntegration.View
{
    public partial class FilterControl : UserControl
    {
        public FilterControl()
        {
            InitializeComponent();
        }
    }
}
