/*
 * Code-behind for ProjectNotSelectedInfoView, whose constructor only loads the XAML-defined
 * content, with no added logic.
 */
using System.Windows.Controls;

namespace MideLix.ProjectManagement.UI.View.InformationView
{
    /// <summary>
    /// Interaction logic for ProjectNotSelectedInfoView.xaml
    /// </summary>
    public partial class ProjectNotSelectedInfoView : UserControl
    {
        public ProjectNotSelectedInfoView()
        {
            InitializeComponent();
        }
    }
}
