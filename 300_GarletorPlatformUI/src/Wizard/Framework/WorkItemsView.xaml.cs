/*
 * Code-behind for a WPF user control whose constructor loads its XAML layout.
 */
using System.Windows.Controls;

namespace Garletor.Platform.UI.Wizard.Framework
{
    public partial class WorkItemsView : UserControl
    {
        public WorkItemsView()
        {
            InitializeComponent();
        }
    }
}
