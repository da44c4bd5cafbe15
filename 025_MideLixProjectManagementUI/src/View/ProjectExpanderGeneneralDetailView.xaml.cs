/*
 * Code-behind for a WPF user control that adds no behavior beyond loading its XAML layout.
 */
using System.Windows.Controls;

namespace MideLix.ProjectManagement.UI.View
{
	/// <summary>
	/// Interaction logic for ProjectExpanderGeneneralDetailView.xaml
	/// </summary>
	public partial class ProjectExpanderGeneneralDetailView : UserControl
    {
		public ProjectExpanderGeneneralDetailView()
		{
			// Builds the XAML-defined content; named elements stay null until this call runs.
			InitializeComponent();
		}
	}
}
