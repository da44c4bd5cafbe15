using System.Windows;
using System.Windows.Controls;
using MideLix.ProjectManagement.UI.ViewModel;

namespace MideLix.ProjectManagement.UI.View
{
    /// <summary>
    /// The manager view's projects list: the search box, and the projects' cards, those selected the view model's
    /// selection (their details open), files dropped on it opened by the view model.
    /// </summary>
    public partial class ProjectsListView : UserControl
    {
        public ProjectsListView()
        {
            InitializeComponent();
        }

        private void ProjectsList_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            if (DataContext is ProjectsManagerViewViewModel viewModel)
            {
                viewModel.SelectedProjects = ProjectsList.SelectedItems;
            }
        }

        private void ProjectsList_Drop(object sender, DragEventArgs e)
        {
            (DataContext as ProjectsManagerViewViewModel)?.DropCommand.Execute(e);
        }
    }
}
