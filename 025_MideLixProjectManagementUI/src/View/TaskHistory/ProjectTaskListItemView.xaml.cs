/*
 * Code-behind for a project task list item, whose constructor only loads the XAML-defined content.
 */
using System.Windows.Controls;

namespace MideLix.ProjectManagement.UI.View.TaskHistory
{
    public partial class ProjectTaskListItemView : UserControl
    {
        public ProjectTaskListItemView()
        {
            InitializeComponent();
        }
    }
}
