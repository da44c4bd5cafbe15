/*
 * Code-behind for ManagerFolderStructureView; the constructor only calls InitializeComponent to
 * build the XAML-defined content, with no further logic.
 */
using System.Windows;
using System.Windows.Controls;

namespace MideLix.ProjectManagement.UI.View.ManagerFolderStructureView
{
    /// <summary>
    /// Interaction logic for ManagerFolderStructureView.xaml
    /// </summary>
    public partial class ManagerFolderStructureView : UserControl
    {
        public ManagerFolderStructureView()
        {
            InitializeComponent();
        }
    }
}
