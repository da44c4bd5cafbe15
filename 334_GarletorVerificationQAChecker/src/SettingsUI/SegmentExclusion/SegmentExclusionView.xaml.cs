/*
 * Code-behind for the WPF view bound to the segment exclusion view model.
 */
using System.Windows.Controls;

namespace Garletor.Verification.QAChecker.SettingsUI.SegmentExclusion
{
	public partial class SegmentExclusionView : UserControl, IQAVerificationView
	{
		public SegmentExclusionView()
		{
			InitializeComponent();
		}
	}
}
