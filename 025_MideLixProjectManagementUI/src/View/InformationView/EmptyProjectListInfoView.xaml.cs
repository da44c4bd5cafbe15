using System.Windows.Controls;

namespace MideLix.ProjectManagement.UI.View.InformationView
{
    /// <summary>
    /// Shown in the manager view's details while there are no projects to list.
    /// </summary>
    public partial class EmptyProjectListInfoView : UserControl
    {
        public EmptyProjectListInfoView()
        {
            InitializeComponent();
        }
    }
}
