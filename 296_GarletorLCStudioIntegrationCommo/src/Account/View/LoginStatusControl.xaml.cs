using System.Windows.Controls;

namespace Garletor.LCStudioIntegration.Common.Account.View
{
	/// <summary>
	/// Interaction logic for LoginStatusControl.xaml
	/// </summary>
	public partial class LoginStatusControl: UserControl
	{
		/// <summary>
		/// The learn-more link has no handler here, so clicking it does nothing unless the host
		/// wires one.
		/// </summary>
		public LoginStatusControl()
		{
			InitializeComponent();
		}
	}
}
