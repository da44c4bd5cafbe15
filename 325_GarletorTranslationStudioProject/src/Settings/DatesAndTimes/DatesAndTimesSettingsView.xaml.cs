/*
 * WPF view whose content is loaded from its XAML by InitializeComponent.
 */
using System.Windows.Controls;

namespace Garletor.TranslationStudio.ProjectManagement.Settings.DatesAndTimes
{
	public partial class DatesAndTimesSettingsView : UserControl
	{
		public DatesAndTimesSettingsView()
		{
			InitializeComponent();
		}
	}
}
