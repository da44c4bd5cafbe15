/*
 * Code-behind for a file task list item, whose constructor only loads the XAML-defined content.
 */
using System.Windows.Controls;

namespace MideLix.ProjectManagement.UI.View.TaskHistory
{

    public partial class FileTaskListItemView : UserControl
    {
        public FileTaskListItemView()
        {
            InitializeComponent();
        }
    }
}
