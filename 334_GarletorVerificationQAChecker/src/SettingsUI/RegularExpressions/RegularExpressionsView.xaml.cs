/*
 * Code-behind for the WPF view whose Host element carries the regular-expression editor.
 */
using System.Windows.Controls;

namespace Garletor.Verification.QAChecker.SettingsUI.RegularExpressions
{
	public partial class RegularExpressionsView : UserControl, IQAVerificationView
	{
		public RegularExpressionsView()
		{
			InitializeComponent();
		}
	}
}
