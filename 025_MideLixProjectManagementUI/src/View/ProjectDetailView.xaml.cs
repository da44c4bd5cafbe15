using System.Windows.Controls;

namespace MideLix.ProjectManagement.UI.View
{
    /// <summary>
    /// A project's details in the manager view's tab: its source and target files, searched through the view model.
    /// </summary>
    public partial class ProjectDetailView : UserControl
    {
        public ProjectDetailView()
        {
            InitializeComponent();
        }
    }
}
