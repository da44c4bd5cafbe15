using System.Windows.Controls;

namespace Garletor.TranslationStudio.ProjectManagement.Settings.SegmentLockTask;

/// <summary>
/// Interaction logic for SegmentLockSettingsView.xaml
/// </summary>
public partial class SegmentLockSettingsView : UserControl {
	public SegmentLockSettingsView() {
		// Builds the three multi-select lists declared in the XAML; they're null before this.
		InitializeComponent();
	}
}
